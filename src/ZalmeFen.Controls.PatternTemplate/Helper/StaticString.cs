/*
 * Central set of text keys for the pattern-template screens: shape names, toolbar actions, message
 * box titles and bodies, and edit-tool parameter labels. Every key is a static, settable string
 * whose default value is exactly its own property name, so a caller reads the key text itself
 * until something assigns a new value. StaticString groups the four sets by holding one instance
 * of each group class, while the keys themselves are static members of those classes. Because
 * everything is static, an assignment applies to the whole process.
 */
namespace ZalmeFen.Controls.PatternTemplate {
    /// <summary>
    /// Top-level keys for tab headers and main actions. CameraModelViewModel reads three of them as
    /// tab headers, and ModelFile takes SetModel as its default ModelType.
    /// </summary>
    public static class StaticString {
        /// <summary>
        /// This property and the next three each hold an instance of a group class. Every member of
        /// those classes is static, so keys are read through the class name, for example
        /// ShapeString.Line2Pt, and replacing an instance here changes no key value.
        /// </summary>
        public static ShapeString Shape { get; set; } = new ShapeString();
        public static ToolbarString Toolbar { get; set; } = new ToolbarString();
        public static MessageString Message { get; set; } = new MessageString();
        public static EditToolString EditToolStr { get; set; } = new EditToolString();
        /// <summary>
        /// Overlap, Score and Angle are plain labels with the same name-equals-value default as
        /// every other key here.
        /// </summary>
        public static string Overlap { get; set; } = "Overlap";
        public static string Score { get; set; } = "Score";
        public static string Angle { get; set; } = "Angle";
        /// <summary>
        /// Update through UpdateModel name model actions. SetModel is also the default
        /// ModelFile.ModelType and is read each time a ModelFile is constructed, so a value
        /// assigned later affects only ModelFile objects created after the assignment.
        /// </summary>
        public static string Update { get; set; } = "Update";
        /// <summary>
        /// CreateTemplate, MatchTemplate and CaliperRuler are read once, in the
        /// CameraModelViewModel constructor, and become the Header of the template, match and
        /// caliper parameter view models.
        /// </summary>
        public static string CreateTemplate { get; set; } = "CreateTemplate";
        public static string MatchTemplate { get; set; } = "MatchTemplate";
        public static string CaliperRuler { get; set; } = "CaliperRuler";
        public static string AddAlgorithm { get; set; } = "AddAlgorithm";
        public static string SetModel { get; set; } = "SetModel";
        public static string Save { get; set; } = "Save";
        public static string Clear { get; set; } = "Clear";
        public static string EditModel { get; set; } = "EditModel";
        public static string UpdateModel { get; set; } = "UpdateModel";
    }

    /// <summary>
    /// Keys naming the drawable shape kinds: lines, circles, arcs, distances, paths, polygons,
    /// rectangles, annuli, points, ellipses, markings, coordinates and interruptions. All members
    /// are static, so a ShapeString instance carries no data of its own.
    /// </summary>
    public class ShapeString {
        /// <summary>
        /// Each default repeats the property name character for character, suffixes such as 2Pt,
        /// 3Pt, CR and 2PtR included. A comparison against a key compares against that exact text
        /// until the key is reassigned.
        /// </summary>
        public static string Line2Pt { get; set; } = "Line2Pt";
        public static string MidLine { get; set; } = "MidLine";
        public static string CircleCR { get; set; } = "CircleCR";
        public static string Circle2Pt { get; set; } = "Circle2Pt";
        public static string Circle3Pt { get; set; } = "Circle3Pt";
        public static string Arc2Pt { get; set; } = "Arc2Pt";
        public static string Arc3Pt { get; set; } = "Arc3Pt";
        public static string Arc2PtR { get; set; } = "Arc2PtR";
        public static string Distance2Pt { get; set; } = "Distance2Pt";
        /// <summary>
        /// ConstPath, FixedPath and DynamicPath are three independent keys; setting one leaves the
        /// others unchanged.
        /// </summary>
        public static string ConstPath { get; set; } = "ConstPath";
        public static string FixedPath { get; set; } = "FixedPath";
        public static string DynamicPath { get; set; } = "DynamicPath";
        public static string Polygon { get; set; } = "Polygon";
        public static string Rectangle2Pt { get; set; } = "Rectangle2Pt";
        public static string Annulus { get; set; } = "Annulus";
        public static string AnnulusSector { get; set; } = "AnnulusSector";
        public static string CenterLineRect { get; set; } = "CenterLineRect";
        public static string Point { get; set; } = "Point";
        public static string EllipseRect2Pt { get; set; } = "EllipseRect2Pt";
        public static string Marking { get; set; } = "Marking";
        public static string Coordinate { get; set; } = "Coordinate";
        public static string Interruption { get; set; } = "Interruption";
    }

    /// <summary>
    /// Keys for toolbar actions. They cover moving in and out, undo and snap, start and pause,
    /// opening, confirming and closing the camera, zoom, pump and the gray panel, base-map
    /// information and snap, image import, clearing, selection and stepping, playback, screen
    /// clearing, detection and inclination.
    /// </summary>
    public class ToolbarString {
        public static string MoveToIn { get; set; } = "MoveToIn";
        public static string MoveToOut { get; set; } = "MoveToOut";
        public static string Undo { get; set; } = "Undo";
        public static string Snap { get; set; } = "Snap";
        public static string Start { get; set; } = "Start";
        public static string Pause { get; set; } = "Pause";
        public static string OpenCamera { get; set; } = "OpenCamera";
        public static string Confirm { get; set; } = "Confirm";
        public static string CloseCamera { get; set; } = "CloseCamera";
        /// <summary>
        /// Zoom, Pump and GrayPanel follow the same rule as the camera keys above: default value
        /// equals name, and the value can be replaced at runtime.
        /// </summary>
        public static string Zoom { get; set; } = "Zoom";
        public static string Pump { get; set; } = "Pump";
        public static string GrayPanel { get; set; } = "GrayPanel";
        public static string BaseMapInformation { get; set; } = "BaseMapInformation";
        public static string BaseMapSnap { get; set; } = "BaseMapSnap";
        /// <summary>
        /// The image keys (ImportImage, ClearImages, ClickImages, PreviousImage, NextImage, Play)
        /// form one group of related actions, though each is still a separate static string.
        /// </summary>
        public static string ImportImage { get; set; } = "ImportImage";
        public static string ClearImages { get; set; } = "ClearImages";
        public static string ClickImages { get; set; } = "ClickImages";
        public static string PreviousImage { get; set; } = "PreviousImage";
        public static string NextImage { get; set; } = "NextImage";
        public static string Play { get; set; } = "Play";
        public static string ClearScreen { get; set; } = "ClearScreen";
        public static string Detection { get; set; } = "Detection";
        public static string Inclination { get; set; } = "Inclination";
    }

    /// <summary>
    /// Keys for message boxes. Most come in pairs: a title key and a key ending in Body, such as
    /// ApplyCaliper with ApplyCaliperBody or ClearPosition with ClearPositionBody. Some titles have
    /// several bodies, some bodies have no title key, and some keys stand alone, such as Tip,
    /// NoScore and SelectImage.
    /// </summary>
    public class MessageString {
        public static string CreateTemplateDefault { get; set; } = "CreateTemplateDefault";
        public static string CreateTemplateDefaultBody { get; set; } = "CreateTemplateDefaultBody";
        public static string MatchFailedSaveRoi { get; set; } = "MatchFailedSaveRoi";
        public static string MatchFailedSaveRoiBody { get; set; } = "MatchFailedSaveRoiBody";
        public static string ApplyCaliper { get; set; } = "ApplyCaliper";
        public static string ApplyCaliperBody { get; set; } = "ApplyCaliperBody";
        /// <summary>
        /// MatchCaliperBody has no MatchCaliper title key next to it and is used as a body key on
        /// its own.
        /// </summary>
        public static string MatchCaliperBody { get; set; } = "MatchCaliperBody";
        public static string CaliperType { get; set; } = "CaliperType";
        public static string CaliperTypeBody { get; set; } = "CaliperTypeBody";
        public static string PleaseAdd { get; set; } = "PleaseAdd";
        public static string PleaseAddBody { get; set; } = "PleaseAddBody";
        public static string GetAlgorithmScore { get; set; } = "GetAlgorithmScore";
        public static string GetAlgorithmScoreBody { get; set; } = "GetAlgorithmScoreBody";
        /// <summary>
        /// GetAlgorithmScorePoint is a third key in the GetAlgorithmScore group, alongside the
        /// title and Body keys.
        /// </summary>
        public static string GetAlgorithmScorePoint { get; set; } = "GetAlgorithmScorePoint";
        public static string AddEditToolSure { get; set; } = "AddEditToolSure";
        public static string AddEditToolSureBody { get; set; } = "AddEditToolSureBody";
        /// <summary>
        /// AddWearTool has both AddWearToolBody and AddWearToolBody1, while AddWearTool2 pairs with
        /// AddWearToolBody2, so title and body numbers do not line up one to one.
        /// </summary>
        public static string AddWearTool { get; set; } = "AddWearTool";
        public static string AddWearToolBody { get; set; } = "AddWearToolBody";
        public static string AddWearToolBody1 { get; set; } = "AddWearToolBody1";
        public static string AddWearTool2 { get; set; } = "AddWearTool2";
        public static string AddWearToolBody2 { get; set; } = "AddWearToolBody2";
        public static string NameRepeat { get; set; } = "NameRepeat";
        public static string NameRepeatBody { get; set; } = "NameRepeatBody";
        public static string CaliperTools { get; set; } = "CaliperTools";
        public static string MatchModel { get; set; } = "MatchModel";
        /// <summary>
        /// AddItemFailBody1 and AddItemFailBody2 are two body keys with no title key beside them.
        /// </summary>
        public static string AddItemFailBody1 { get; set; } = "AddItemFailBody1";
        public static string AddItemFailBody2 { get; set; } = "AddItemFailBody2";
        public static string BrowseAlgorithm { get; set; } = "BrowseAlgorithm";
        public static string BrowseAlgorithmBody { get; set; } = "BrowseAlgorithmBody";
        public static string PleaseChooseGrab { get; set; } = "PleaseChooseGrab";
        public static string PleaseChooseGrabBody { get; set; } = "PleaseChooseGrabBody";
        public static string MaskHasOverlap { get; set; } = "MaskHasOverlap";
        public static string MaskHasOverlapBody { get; set; } = "MaskHasOverlapBody";
        public static string SelectImage { get; set; } = "SelectImage";
        public static string GoCalculateTool { get; set; } = "GoCalculateTool";
        public static string GoCalculateToolBody { get; set; } = "GoCalculateToolBody";
        public static string ClearTool { get; set; } = "ClearTool";
        public static string ClearToolBody { get; set; } = "ClearToolBody";
        public static string ClearToolImage { get; set; } = "ClearToolImage";
        public static string PleaseFirstCreateTool { get; set; } = "PleaseFirstCreateTool";
        /// <summary>
        /// CaliperLoadSuccess through CameraLight are single keys with no Body partner.
        /// </summary>
        public static string CaliperLoadSuccess { get; set; } = "CaliperLoadSuccess";
        public static string MatchShape { get; set; } = "MatchShape";
        public static string MatchAlgorithm { get; set; } = "MatchAlgorithm";
        public static string SearchAlgorithm { get; set; } = "SearchAlgorithm";
        public static string ExeDynamicImage { get; set; } = "ExeDynamicImage";
        public static string CalculatePoint { get; set; } = "CalculatePoint";
        public static string PleaseFirstImage { get; set; } = "PleaseFirstImage";
        public static string CameraCtrl { get; set; } = "CameraCtrl";
        public static string CameraLight { get; set; } = "CameraLight";
        public static string ExistingTool { get; set; } = "ExistingTool";
        public static string ExistingToolBody { get; set; } = "ExistingToolBody";
        public static string Tip { get; set; } = "Tip";
        public static string NoScore { get; set; } = "NoScore";
        public static string AddAlgorithmGreater { get; set; } = "AddAlgorithmGreater";
        public static string AddAlgorithmGreaterBody { get; set; } = "AddAlgorithmGreaterBody";
        public static string CommonAlgorithm { get; set; } = "CommonAlgorithm";
        public static string CalibrationComputeTool { get; set; } = "CalibrationComputeTool";
        public static string CalibrationScoreSum { get; set; } = "CalibrationScoreSum";
        public static string OpenCameraFirstly { get; set; } = "OpenCameraFirstly";
        public static string PleaseChooseTool { get; set; } = "PleaseChooseTool";
        public static string PleaseSaveTool { get; set; } = "PleaseSaveTool";
        public static string OnlyOneTemplate { get; set; } = "OnlyOneTemplate";
        public static string OnlyOneMatch { get; set; } = "OnlyOneMatch";
        public static string AddMatchModelFirst { get; set; } = "AddMatchModelFirst";
        public static string PleaseClearMatchFirst { get; set; } = "PleaseClearMatchFirst";
        public static string PleaseClearTemplateFirst { get; set; } = "PleaseClearTemplateFirst";
        /// <summary>
        /// MatchModel1 and MatchModel1Body are separate from the MatchModel key above; each key is
        /// an independent string.
        /// </summary>
        public static string MatchModel1 { get; set; } = "MatchModel1";
        public static string MatchModel1Body { get; set; } = "MatchModel1Body";
        public static string Template { get; set; } = "Template";
        public static string PleaseDrawROI { get; set; } = "PleaseDrawROI";
        public static string MatchRoi { get; set; } = "MatchRoi";
        public static string CalipperImageMessage { get; set; } = "CalipperImageMessage";
        public static string SelectorPlace { get; set; } = "SelectorPlace";
        public static string SelectorPlaceBody { get; set; } = "SelectorPlaceBody";
        public static string ClearPosition { get; set; } = "ClearPosition";
        public static string ClearPositionBody { get; set; } = "ClearPositionBody";
    }

    /// <summary>
    /// Keys labelling measuring-tool parameters. Several match CaliperParams members that
    /// CameraModelViewModel sets (MeasureLength1, MeasureLength2, NumMeasures, MinScore). Others
    /// use a shorter form of the member name: Sigma for MeasureSigma, Threshold for
    /// MeasureThreshold, Instances for NumInstances.
    /// </summary>
    public class EditToolString {
        public static string MeasureLength1 { get; set; } = "MeasureLength1";
        public static string MeasureLength2 { get; set; } = "MeasureLength2";
        public static string Sigma { get; set; } = "Sigma";
        public static string Threshold { get; set; } = "Threshold";
        public static string Connection { get; set; } = "Connection";
        public static string FilterWidth { get; set; } = "FilterWidth";
        public static string DetectHeight { get; set; } = "DetectHeight";
        public static string DetectWidth { get; set; } = "DetectWidth";
        public static string Instances { get; set; } = "Instances";
        public static string NumMeasures { get; set; } = "NumMeasures";
        public static string MinScore { get; set; } = "MinScore";
    }
}

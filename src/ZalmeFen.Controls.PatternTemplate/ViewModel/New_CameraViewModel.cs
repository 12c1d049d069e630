/*
 * Drawing-canvas view model for the pattern-template screen, built on PatternTemplateControl. It
 * wires the ShapeDrawing events, starts grabbing when the drawing view opens and stops it when the
 * view closes. When the image changes, it rebuilds the displayed Items from the shapes stored per
 * tool type in TypeShapes. Moving shapes invalidates a created template: the shared model offsets
 * are reset and CameraModelViewModel.IsCreatedTemplate is cleared.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ZallavoControl.Controls;
using ZallavoControl.Language;
using ZalmeFen.Controls.Components;
using ZalmeFen.Controls.ControlCanvas.CanvasItemManager;
using ZalmeFen.Controls.ControlCanvas.DrawingControl;
using ZalmeFen.Controls.ControlCanvas.Model;
using ZalmeFen.Controls.PatternTemplate.Model;
using ZalmeFen.Controls.PatternTemplate.View;
using System.Linq.Expressions;
using ZalmeFen.Controls.ControlCanvas.Model.ShapeDrawingModel;
using System.Runtime.Remoting.Messaging;
using System.Windows.Controls;

namespace ZalmeFen.Controls.PatternTemplate.ViewModel
{
    public class New_CameraViewModel : PatternTemplateControl
    {
        /// <summary>
        /// Shared ActionManager from GetInstance, taken when each instance is created.
        /// </summary>
        public ActionManager MyActionManager { get; set; } = ActionManager.GetInstance();

        public New_CameraViewModel()
        {
            DrawIni();
            ParameterInitial();
            // Assigned last, so _previousImages is still null while DrawIni and ParameterInitial
            // run.
            _previousImages = new List<Action>();
        }

        public void ParameterInitial()
        {

        }

        protected override void DrawingOpenned()
        {
            // Grabbing starts before the base class handles the open, and in DrawingClosed it
            // stops before the base handles the close.
            GrabStart();
            base.DrawingOpenned();
        }

        protected override void DrawingClosed()
        {
            GrabStop();
            base.DrawingClosed();
        }

        public override void DrawingReportBefore()
        {

            base.DrawingReportBefore();
        }

        private void DrawIni()
        {
            m_shapeDrawing = new ShapeDrawing();
            m_shapeDrawing.ShapeDrawnSuccess += ShapeDrawing_ShapeDrawnSuccess;
            m_shapeDrawing.ShapeDrawnFailure += ShapeDrawing_ShapeDrawnFailure;
            m_shapeDrawing.UserSelectedShape += ShapeDrawing_UserSelectedShape;
            m_shapeDrawing.ShapesMoved += ShapesMoved;
            ShapeInit();
        }

        /// <summary>
        /// Any move of drawn shapes resets X, Y and R to "0" and ScaleX and ScaleY to "1" on the
        /// shared ModelFile. The TemplateCreated message appears only while the flag is still set;
        /// because the flag is then cleared, later moves stay silent until a template is created
        /// again.
        /// </summary>
        private void ShapesMoved(DrawingCanvas arg1, IEnumerable<ShapeModel> arg2)
        {
            StaticTemplate.ModelFileVm.Model.X = "0";
            StaticTemplate.ModelFileVm.Model.Y = "0";
            StaticTemplate.ModelFileVm.Model.R = "0";
            StaticTemplate.ModelFileVm.Model.ScaleX = "1";
            StaticTemplate.ModelFileVm.Model.ScaleY = "1";
            if (StaticTemplate.CameraModelVm.IsCreatedTemplate)
            {
                MessageBox.Show(LangGet.GetMessage("TemplateCreated", false));
            }
            StaticTemplate.CameraModelVm.IsCreatedTemplate = false;
        }

        #region Overide Methods

        public override void ClearImages()
        {
            base.ClearImages();
            // Clearing images also drops the created-template flag on the shared
            // CameraModelViewModel.
            StaticTemplate.CameraModelVm.IsCreatedTemplate = false;
        }

        /// <summary>
        /// When Image changes and the current ToolType is a key of CatchToolTypeShape, the canvas
        /// Items are rebuilt from that tool type's TypeShapes list, and each shape is marked as not
        /// moving. The base notification is raised afterwards, so listeners see the refreshed
        /// Items.
        /// </summary>
        protected override void RaisePropertyChanged(string propertyName)
        {
            if (propertyName == "Image")
            {
                if (CatchToolTypeShape.ContainsKey(ToolType))
                {
                    Items.Clear();
                    if (TypeShapes.ContainsKey(ToolType))
                    {
                        foreach (var shape in TypeShapes[ToolType])
                        {
                            Items.Add(shape);
                            shape.IsMoving = false;
                        }
                    }
                }
            }
            base.RaisePropertyChanged(propertyName);
        }

        /// <summary>
        /// Finds which tool-type list holds the event's shape. It returns false with type and index
        /// set when the shape is found. It returns true when TypeShapes is empty (type and index
        /// stay -1) or when no list contains the shape (index -1, type left at the last key tried).
        /// </summary>
        private bool CatchExceptions(ShapeEventArgs args, out PrimShape prim,
            out int type, out int index)
        {
            prim = args.Node;
            type = -1;
            index = -1;
            if (TypeShapes.Count == 0) return true;
            foreach (var pair in TypeShapes)
            {
                type = (int)pair.Key;
                index = pair.Value.IndexOf(prim);
                if (index > -1) return false;
            }
            return true;
        }

        protected override void ShapeDrawing_ShapeDrawnSuccess(DrawingCanvas arg1, ShapeEventArgs args)
        {
            base.ShapeDrawing_ShapeDrawnSuccess(arg1, args);
        }

        protected override void ShapeDrawing_ShapeDrawnFailure(DrawingCanvas arg1, ShapeEventArgs args)
        {
            base.ShapeDrawing_ShapeDrawnFailure(arg1, args);
        }

        #endregion
    }
}

/*
 * View model behind a pattern-template drawing surface that holds the current image, overlay
 * drawings in Items and editable regions in Regions. Its commands and Show methods add shapes
 * through Application.Current.Dispatcher.Invoke, so worker threads can call them while the bound
 * collections change on the UI thread. Each change to Regions is mirrored into TypeShapes, filed
 * under the ToolType current at that moment. UpdateWritableBitmap turns raw pixel bytes into
 * CurrentImage, and ClipeImg crops that image with the first rectangle region and saves the result
 * to a file.
 */
using ZalmeFen.Controls.Components;
using ZalmeFen.Controls.ControlCanvas;
using ZalmeFen.Controls.ControlCanvas.DrawingControl;
using ZalmeFen.Controls.ControlCanvas.Model;
using ZalmeFen.Controls.PatternTemplate.Interface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Windows.Interop;
using System.Collections.Specialized;

namespace ZalmeFen.Controls.PatternTemplate.ViewModel
{
    public class PatternTemplateControl : INotifyPropertyChanged, IShapeGraphic
    {
        #region -- Private Member --
      
        private bool _isClear = false;
        private string _drawText = "aaaaaaa";
        /// <summary>
        /// Default coordinates: X and Y place marks and text, while X1, Y1 and X2, Y2 are the two
        /// ends DrawLineShape uses.
        /// </summary>
        private int _x = 10, _y = 50;
        private int _x1 = 50, _y1 = 100;
        private int _x2 = 100, _y2 = 150;
      
        private ObservableCollection<Object> _items = new ObservableCollection<object>();
        private DrawingReportItem _itemType = DrawingReportItem.None;

        private Brush _fillBrush = Brushes.Blue;
        private double _dExposure = 0;
        private double _dGain = 0;
        private ObservableCollection<PrimShape> _regions = new ObservableCollection<PrimShape>();
        private bool _isShowCaliper = false;
        private ToolType _toolType = ToolType.Template;

        /// <summary>
        /// Per-tool record of region shapes, kept in step with Regions by Regions_CollectionChanged
        /// and exposed as TypeShapes.
        /// </summary>
        private Dictionary<ToolType, List<PrimShape> > _toolsTypeShapes = new Dictionary<ToolType, List<PrimShape>>();

        WriteableBitmap writableBitmap;

        private string _importFile;

        Dispatcher workerDispatcher;

        /// <summary>
        /// The ToolType setter invokes this with the new value after its own state is updated.
        /// Because it is a public field, subscribers assign or combine delegates on it directly.
        /// </summary>
        public Action<ToolType> ToolTypeChanged;
		#endregion


		#region -- Public Commands --
		public ICommand DrawTextCmd { get; set; }

        public ICommand StartGrabingCmd { get; set; }
        public ICommand StopGrabingCmd { get; set; }
        public ICommand OpenAreaCameraCmd { get; set; }
        public ICommand DrawRectCommmand { get; set; }
        public ICommand DrawEclipseCommand { get; set; }
        public ICommand DrawLineShapeCommand { get; set; }
        public ICommand DrawLineCommand { get; set; }
        public ICommand ImageCommand { get; set; }
        public ICommand DrawMarkCmd { get; set; }
        public ICommand SelectedColorCmd { get; set; }
        public ICommand SnapCommand { get; set; }
        public ICommand ClipeImgCmd { get; set; }
		#endregion

		#region -- Public Property --
		public bool IsClear
        {
            get { return _isClear; }
            set { _isClear = value; RaisePropertyChanged("IsClear"); }
        }
        
        public string DrawText
        {
            get { return _drawText; }
            set { _drawText = value; RaisePropertyChanged("DrawText"); }
        }
        public int X
        {
            get { return _x; }
            set { _x = value; RaisePropertyChanged("X"); }
        }
        public int Y
        {
            get { return _y; }
            set { _y = value; RaisePropertyChanged("Y"); }
        }

        public int X1
        {
            get { return _x1; }
            set { _x1 = value; RaisePropertyChanged("X1"); }
        }
        public int Y1
        {
            get { return _y1; }
            set { _y1 = value; RaisePropertyChanged("Y1"); }
        }

        public int X2
        {
            get { return _x2; }
            set { _x2 = value; RaisePropertyChanged("X2"); }
        }
        public int Y2
        {
            get { return _y2; }
            set { _y2 = value; RaisePropertyChanged("Y2"); }
        }

        public ObservableCollection<Object> Items
        {
            get  {return _items; }
        }

        public WriteableBitmap CurrentImage
        {
            get { return writableBitmap; }
            set { writableBitmap = value; RaisePropertyChanged("CurrentImage"); }
        }

        public DrawingReportItem ItemType
        {
            get { return _itemType; }
            set { _itemType = value; RaisePropertyChanged("ItemType"); }
        }

        public Brush FillBrush
        {
            get { return _fillBrush;}
            set { _fillBrush = value; RaisePropertyChanged("FillBrush"); }
        }

        public double Exposure
        {
            get { return _dExposure; }
            set { _dExposure = value; RaisePropertyChanged("Exposure"); }
        }

        public double Gain
        {
            get { return _dGain; }
            set { _dGain = value; RaisePropertyChanged("Gain"); }
        }

        public ObservableCollection<PrimShape> Regions
        {
            get { return _regions;}
            // Moves the handler from the old collection to the new one, so TypeShapes keeps
            // following whichever collection is current. The value must not be null, because the
            // handler is attached to it right away. TypeShapes is not rebuilt from the shapes
            // already in the new collection.
            set { _regions.CollectionChanged -= Regions_CollectionChanged; _regions = value; _regions.CollectionChanged += Regions_CollectionChanged; RaisePropertyChanged("Regions"); }
        }

        public string ImportFile
        {
            get { return _importFile; }
            set { _importFile = value; RaisePropertyChanged("ImportFile"); }
        }

        public bool IsShowCaliper
        {
            get { return _isShowCaliper;} 
            set { _isShowCaliper = value; RaisePropertyChanged("IsShowCaliper");}
        }

        public ToolType ToolType
        {
            get { return _toolType; }
            set
            {
                _toolType = value;
                //ToolType changed indicates should remove old status only for Caliper!
                if (value == ToolType.Caliper) 
                {
                    // IsClear is raised before the collections are emptied. Regions.Clear fires a
                    // Reset that already empties TypeShapes, and the explicit TypeShapes.Clear
                    // empties it again.
                    IsClear = true;
                    Items.Clear();
                    Regions.Clear();
                    TypeShapes.Clear(); 
                }
                // This is recomputed on every set, so leaving Caliper for another tool hides the
                // caliper view again, though nothing is cleared in that direction.
                IsShowCaliper = _toolType == ToolType.Caliper;
                RaisePropertyChanged("ToolType");

                // Raised last, so handlers see the cleared collections and the updated flags.
                ToolTypeChanged?.Invoke(value);

            }
        }

        public Dictionary<ToolType, List<PrimShape>> TypeShapes { get { return _toolsTypeShapes; } }

        #endregion

        public PatternTemplateControl()
        {
            workerDispatcher = Dispatcher.CurrentDispatcher;

            // Each drawing command is wired to a private method here. StartGrabingCmd,
            // StopGrabingCmd, OpenAreaCameraCmd and SnapCommand stay null unless they are assigned
            // from outside.
            DrawRectCommmand = new DelegateCommand(DrawRect);
            DrawEclipseCommand = new DelegateCommand(DrawEclipse);
            DrawLineCommand = new DelegateCommand(DrawLine);
            DrawTextCmd = new DelegateCommand(DrawString);
            ImageCommand = new DelegateCommand(ImportImage);
            DrawMarkCmd = new DelegateCommand(DrawMark);
            SelectedColorCmd = new DelegateCommand(SelectedColor);
            DrawLineShapeCommand = new DelegateCommand(DrawLineShape);
            ClipeImgCmd = new DelegateCommand(ClipeImg);

            // The initial collection needs the handler attached here, because the Regions setter
            // only wires collections that are assigned later.
            Regions.CollectionChanged += Regions_CollectionChanged;
        }

        private void Regions_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only the first item of each event is read, and ObservableCollection Add and Remove
            // raise one event per item. For example, with ToolType Template, adding shape A
            // creates TypeShapes[Template] = [A], and a second add appends to that list. Replace
            // and Move actions fall through and leave TypeShapes unchanged.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    if(_toolsTypeShapes.ContainsKey(ToolType))
                    {
                        var shapes = _toolsTypeShapes[ToolType];
                        shapes.Add(e.NewItems[0] as PrimShape);
                    }
                    else
                        _toolsTypeShapes.Add(ToolType, new List<PrimShape>() { e.NewItems[0] as PrimShape });
                    break;
                case NotifyCollectionChangedAction.Remove:
                    // The removed shape is taken out of every tool list that holds it, whatever
                    // the current ToolType is.
                    var shape = e.OldItems[0] as PrimShape;
                    foreach(var pair in _toolsTypeShapes)
                    {
                        if (pair.Value.Contains(shape))
                            pair.Value.Remove(shape);

                    }
                    break;
                case NotifyCollectionChangedAction.Reset:
                    // A Reset, such as the one Regions.Clear raises, drops the lists for every
                    // tool, not only the current one.
                    _toolsTypeShapes.Clear();
                    break;
            }

        }

        private void ClipeImg()
        {
            // Only the first rectangular region in Regions is used, and without one the method
            // returns with nothing saved.
            var reg  = Regions.ToList().Find(w => w.Region is RectRegion);
            if (reg == null)
                return;
            var rg = reg.Region as RectRegion;
            // Converts the centre-based rectangle to a top-left origin, rounding down. For
            // example, centre (100, 60), width 40.6 and height 20 give width 40, height 20, x =
            // floor(79.7) = 79 and y = 50.
            int nWidth = (int)Math.Floor(rg.Width);
            int nHeight = (int)Math.Floor(rg.Height);
            int nX = (int)Math.Floor(rg.CenterPoint.X - rg.Width / 2);
            int nY = (int)Math.Floor(rg.CenterPoint.Y - rg.Height / 2);
            using (var bmp = BitmapFromWriteableBitmap(CurrentImage))
            {
                var bp = ImageProcess.SavePatternImage(bmp, new System.Drawing.Rectangle(nX, nY, nWidth, nHeight), 0);
                if (bp != null)
                {
                    // The crop is written as 11.bmp in the application base directory, replacing
                    // the previous crop, and the cropped bitmap is disposed after saving.
                    bp.Save(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, $"11.bmp"));
                    bp.Dispose();
                }
            }

        }

        /// <summary>
        /// Encodes the WPF bitmap as BMP into memory and lets GDI+ decode it into a new Bitmap. The
        /// caller owns the returned bitmap and must dispose it.
        /// </summary>
        public System.Drawing.Bitmap BitmapFromWriteableBitmap(WriteableBitmap writeBmp)
        {
            System.Drawing.Bitmap bmp;
            //位图须在其流的生命周期内使用，故流不随块释放
            MemoryStream outStream = new MemoryStream();
            {
                BitmapEncoder enc = new BmpBitmapEncoder();
                enc.Frames.Add(BitmapFrame.Create(writeBmp));
                enc.Save(outStream);
                bmp = new System.Drawing.Bitmap(outStream);

            }
            return bmp;
        }

        private void DrawLineShape()
        {
            // Uses X1, Y1 as the start and X2, Y2 as the end, and the drawing object's own X1 and
            // Y1 properties receive that end point.
            Application.Current.Dispatcher.Invoke(() =>
            {
                Items.Add(new LineShapeDrawing { X = X1, Y = Y1, X1 = X2, Y1 = Y2 });
            });
        }

        private void SelectedColor()
        {
            // The WinForms dialog runs modally, so this must be called on a thread that can show
            // UI. A cancelled dialog leaves FillBrush unchanged.
            var colorPickerDialog = new System.Windows.Forms.ColorDialog();
            colorPickerDialog.AllowFullOpen = true;

            if (colorPickerDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Only R, G and B are copied, so the brush is always opaque whatever colour the
                // dialog returns.
                FillBrush = new SolidColorBrush(Color.FromRgb(colorPickerDialog.Color.R, colorPickerDialog.Color.G, colorPickerDialog.Color.B));
            }
        }

        private void DrawMark()
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                Items.Add(new ShapeDrawing { X = X,Y = Y });
            });
        }

        public void ImportImage()
        {
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
            openFileDialog.Filter = "Image File (*.bmp;*.png;*.jpg;*.jpeg;*.gif;*.tif)|*.bmp;*.png;*.jpg;*.jpeg;*.gif;*.tif";

            // ShowDialog returns a nullable bool whose Value is false on cancel, and a cancel
            // leaves ImportFile and cameraFileName unchanged.
            if (openFileDialog.ShowDialog().Value)
            {
                // The path goes both into ImportFile, which notifies listeners, and into the plain
                // cameraFileName field, which does not.
                ImportFile = openFileDialog.FileName;
                IsClear = true;
                this.cameraFileName = openFileDialog.FileName;
            }
        }
        /// <summary>
        /// Adds an axis-aligned overlay given by two corners to Items, unlike ShowRectangle and
        /// ShowRectangle1, which add editable regions to Regions.
        /// </summary>
        public void ShowRectangle2(double start_x, double start_y, double end_x, double end_y)
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                Items.Add(new RectShapeDrawing { X = start_x, Y = start_y, X1 = end_x, Y1 = end_y });
            });
        }
        /// <summary>
        /// The rotated rectangle's centre, half sizes and angle are passed unchanged to the drawing
        /// object.
        /// </summary>
        public void ShowRectangle2New(double center_x, double center_y, double half_width, double half_height, double Angel)
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                Items.Add(new RectShape2Drawing { CenterX = center_x, CenterY = center_y, HalfWidth = half_width, HalfHeigth = half_height, Angle = Angel });
            });
        }
        private void DrawString()
        {
            // Null or empty text adds nothing.
            if (string.IsNullOrEmpty(DrawText))
                return;
            Application.Current.Dispatcher.Invoke(() =>
            {
                Items.Add(new TextShapeDrawing { X = X, Y = Y, Text = DrawText });
            });
        }

        /// <summary>
        /// DrawLine, DrawRect and DrawEclipse add no shape. They only record the chosen shape kind
        /// in ItemType for whatever observes it.
        /// </summary>
        private void DrawLine()
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                ItemType = DrawingReportItem.Line;
            });
        }

        private void DrawRect()
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                ItemType = DrawingReportItem.Rectangle;
            });
        }

        private void DrawEclipse()
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                ItemType = DrawingReportItem.Ellipse;
            });

        }

		#region -- PropertyChanged --
		public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Copying the delegate to a local before the null test means an unsubscribe on another
        /// thread between the test and the call cannot lead to a call on null.
        /// </summary>
        protected virtual void RaisePropertyChanged(string propertyName)
        {
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
		#endregion

		/// <summary>
		/// bitCnt chooses the pixel format: 1 picks Gray8, 3 picks Bgr24, and any other value falls
		/// back to Bgra32. height must be positive, because the buffer length is divided by it.
		/// </summary>
		public void UpdateWritableBitmap(byte[] byt, int width, int height, int bitCnt)
        {
            double dpiX = 96;
            double dpiY = 96;

            PixelFormat pixelFormatNet;

            switch (bitCnt)
            {
                case 1:
                    pixelFormatNet = PixelFormats.Gray8;
                    break;
                case 3:
                    pixelFormatNet = PixelFormats.Bgr24;
                    break;
                default:
                    pixelFormatNet = PixelFormats.Bgra32;
                    break;
            }
            Application.Current.Dispatcher.Invoke(() => {
                // Each call replaces CurrentImage with a new bitmap and raises the change. The
                // back buffer is written between Lock and Unlock, and AddDirtyRect marks the whole
                // image for redraw.
                CurrentImage = new WriteableBitmap(width, height, dpiX, dpiY, pixelFormatNet, null);
                CurrentImage.Lock();
                //逐行复制，后台缓冲区的行宽按四字节对齐
                int rowBytes = byt.Length / height;
                // The source is read as tightly packed rows. For example, a 10 by 4 Bgr24 image of
                // 120 bytes gives rowBytes 30, and row 2 is copied from offset 60 to BackBuffer +
                // 2 × 32, where 32 is the padded stride.
                for (int row = 0; row < height; row++)
                    Marshal.Copy(byt, row * rowBytes, CurrentImage.BackBuffer + row * CurrentImage.BackBufferStride, rowBytes);
                CurrentImage.AddDirtyRect(new Int32Rect(0, 0, width, height));
                CurrentImage.Unlock();
            });

          }

        /// <summary>
        /// Empties only Regions, whose Reset also clears TypeShapes, and keeps the overlay drawings
        /// in Items.
        /// </summary>
        public void Clear()
        {
            Application.Current.Dispatcher.Invoke(() => {
                IsClear = true;
                Regions.Clear();
            });
        }

        /// <summary>
        /// Converts two corners to a centre and a size: (10, 20) and (50, 80) give centre (30, 50),
        /// width 40 and height 60. An end corner left of or above the start yields a negative size.
        /// Unlike ShowRectangle, this adds on the calling thread without the dispatcher and marks
        /// the caliper as not a mask.
        /// </summary>
        public void ShowRectangle1(double start_x, double start_y, double end_x, double end_y)
        {
            var shape = new PrimShape
            {
                Region = new RectRegion { CenterPoint = new System.Windows.Point((start_x + end_x) / 2, (start_y + end_y) / 2), Width = end_x - start_x, Height = end_y - start_y }
            };
            shape.Calper.IsMask = false;
            Regions.Add(shape);
        }

        public void ShowRectangle(double start_x, double start_y, double end_x, double end_y)
        {
            var shape = new PrimShape
            {
                Region = new RectRegion { CenterPoint = new System.Windows.Point((start_x + end_x) / 2, (start_y + end_y) / 2), Width = end_x - start_x, Height = end_y - start_y }
            };
            // Here the add is marshalled to the UI thread and the caliper is flagged as a mask.
            // The shape is filed in TypeShapes under the ToolType that is current when the add
            // runs.
            Application.Current.Dispatcher.Invoke(() => {
                shape.Calper.IsMask = true;
                Regions.Add(shape);
            });
        }

        public void ShowString(float x, float y, string text)
        {
            Application.Current.Dispatcher.Invoke(() => {
                Items.Add(new TextShapeDrawing { Text = text, X = x, Y = y });
            });
        }

        /// <summary>
        /// Coordinates are rounded up to whole pixels, so (3.2, 7.0) becomes (4, 7).
        /// </summary>
        public void ShowMark(float x, float y)
        {
            Application.Current.Dispatcher.Invoke(() => {
                Items.Add(new ShapeDrawing { X = (int)Math.Ceiling(x), Y = (int)Math.Ceiling(y) });
            });
        }

        public void ShowImage(string data)
        {
            Application.Current.Dispatcher.Invoke(() => {
                ImportFile = data;
            });

        }

        /// <summary>
        /// Each point becomes a marker with Range 1. ShowEdgePoints does the same with Range 5, and
        /// NewShowPoints matches this method.
        /// </summary>
        public void ShowPoints(List<Point> pts)
        {
            Application.Current.Dispatcher.Invoke(()=> {
                pts.ForEach(w => { Items.Add(new PointShapeDrawing { X = w.X, Y = w.Y, Range = 1 }); });
            });
        }
        public void ShowEdgePoints(List<Point> pts)
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                pts.ForEach(w => { Items.Add(new PointShapeDrawing { X = w.X, Y = w.Y, Range = 5 }); });
            });
        }

        public void NewShowPoints(List<Point> pts)
        {
            Application.Current.Dispatcher.Invoke(()=> {
                pts.ForEach(w => { Items.Add(new PointShapeDrawing { X = w.X, Y = w.Y, Range = 1 }); });
            });
        }
        
        public void ShowLine(Point p0, Point p1)
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                Items.Add(new LineShapeDrawing { X = p0.X, Y = p0.Y, X1 = p1.X, Y1 = p1.Y });
            });
        }

        /// <summary>
        /// Adds the circle and also a mark at its centre, rounded up as in ShowMark. ShowCircle
        /// adds only the circle.
        /// </summary>
        public void ShowTenCenterCircle(Point center, double radius)
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                Items.Add(new CircleShapeDrawing { CenterPoint = new Point(center.X, center.Y), RadiusX = radius, RadiusY = radius, Range = 0.01 });
                Items.Add(new ShapeDrawing { X = (int)Math.Ceiling(center.X), Y = (int)Math.Ceiling(center.Y)});
            });
        }
        public void ShowCircle(Point center, double radius)
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                Items.Add(new CircleShapeDrawing { CenterPoint = new Point(center.X, center.Y), RadiusX = radius, RadiusY = radius, Range = 0.01 });
            });


        }

        /// <summary>
        /// ImportImage sets this alongside ImportFile, and as a plain field it raises no change
        /// notification.
        /// </summary>
        public string cameraFileName;

        #region -- Drawing --
        protected ShapeDrawing m_shapeDrawing;

        protected List<Action> _previousImages;

        protected Dictionary<ToolType, List<PrimShape>> CatchToolTypeShape { get; } = new Dictionary<ToolType, List<PrimShape>>();

        /// <summary>
        /// GrabStart and GrabStop run the externally assigned grab commands, and do nothing while
        /// those commands are null.
        /// </summary>
        protected void GrabStart()
        {
            StartGrabingCmd?.Execute(null);
        }

        protected void GrabStop()
        {
            StopGrabingCmd?.Execute(null);
        }

        protected void ShapeInit()
        {
        }

        /// <summary>
        /// The base class does nothing in these virtual hooks, and subclasses override them to
        /// react to drawing events.
        /// </summary>
        protected virtual void DrawingOpenned()
        {
        }

        protected virtual void DrawingClosed()
        {
        }

        public virtual void DrawingReportBefore()
        {
        }

        public virtual void ClearImages()
        {
        }

        protected virtual void ShapeDrawing_ShapeDrawnSuccess(DrawingCanvas arg1, ShapeEventArgs args)
        {
        }

        protected virtual void ShapeDrawing_ShapeDrawnFailure(DrawingCanvas arg1, ShapeEventArgs args)
        {
        }

        protected virtual void ShapeDrawing_UserSelectedShape(DrawingCanvas arg1, ShapeEventArgs args)
        {
        }
        #endregion
    }
}

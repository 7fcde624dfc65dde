/*
 * Shows one grid row per size and keeps that size's notch data in hidden cells, which SetNotch
 * copies from a NotchInserter. When the user edits a row's displacement, the change handler reads
 * that row's hidden cells back. It turns the handle strings into object ids and the point string
 * into a Point3d, then passes them with the new distance to a NotchMover inside a transaction.
 * Rows are matched by the text in the size column, so InsertSize must add a row before SetNotch
 * can fill it. The _islocked flag lets callers stop the move while cells are written from code.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;
using ZWLibrary;

namespace IxlaBex
{
    public partial class Notch_Palette : UserControl
    {
        public static Color ReadOnly = Color.DarkGray;
        /// <summary>
        /// While true, OnCellValueChanged returns at once, so cell writes from code move no notch.
        /// It is set by Lockhandler and cleared by UnLockhandler.
        /// </summary>
        public bool _islocked { get; set; }
        public Notch_Palette()
        {
            _islocked = false;
            InitializeComponent();

            // add columns
            int sizeIndex = Grid.Columns.Add("IDS_SizeColumnHeader", Label.Get("IDS_SizeColumnHeader"));
            Grid.Columns[sizeIndex].Width = 45;
            Grid.Columns[sizeIndex].ReadOnly = true;
            Grid.Columns[sizeIndex].DefaultCellStyle.ForeColor = Notch_Palette.ReadOnly;

            // The only column the user can edit; its edits drive the notch move in
            // OnCellValueChanged.
            int widthIndex = Grid.Columns.Add("IDS_SizeDisplacement", Label.Get("IDS_SizeDisplacement"));
            Grid.Columns[widthIndex].Width = 45;
            Grid.Columns[widthIndex].ValueType = typeof(Double);

            // The hidden columns hold what is needed to rebuild a NotchMover: handles as strings,
            // the base parameter as a double and the reference point as its ToString text.
            int baseCurveIndex = Grid.Columns.Add("IDS_BaseCurve", "IDS_BaseCurve");
            Grid.Columns[baseCurveIndex].ValueType = typeof(String);
            Grid.Columns[baseCurveIndex].Visible = false;

            int notchIndex = Grid.Columns.Add("IDS_Notch", "IDS_Notch");
            Grid.Columns[notchIndex].ValueType = typeof(String);
            Grid.Columns[notchIndex].Visible = false;

            int baseParamIdex = Grid.Columns.Add("IDS_BaseParam", "IDS_BaseParam");
            Grid.Columns[baseParamIdex].Width = 30;
            Grid.Columns[baseParamIdex].ValueType = typeof(Double);
            Grid.Columns[baseParamIdex].Visible = false;

            int referencePointIdex = Grid.Columns.Add("IDS_ReferenePoint", "IDS_ReferenePoint");
            Grid.Columns[referencePointIdex].Width = 30;
            Grid.Columns[referencePointIdex].ValueType = typeof(String);
            Grid.Columns[referencePointIdex].Visible = false;

            // change visual
            BackColor = Color.FromArgb(37 + 6, 40 + 6, 44 + 6);
            Grid.BackgroundColor = BackColor;
        }

        internal void InsertSize(IxlaBexSize size)
        {
            int index = Grid.Rows.Add();
            Grid.Rows[index].Cells["IDS_SizeColumnHeader"].Value = size.Name;
        }

        internal void ClearSizes()
        {
            Grid.Rows.Clear();
        }

        /// <summary>
        /// Does nothing if the inserter has no notch or if no row carries its size. Writing the
        /// displacement cell raises CellValueChanged, so unless the palette is locked the move
        /// handler also runs for that row.
        /// </summary>
        internal void SetNotch(NotchInserter ni)
        {
            if(ni.Notch == ObjectId.Null)
            {
                return;
            }

           
            var row = GetRowBySize(ni.Size);
            if (row == null)
            {
                return;
            }

            row.Cells["IDS_SizeDisplacement"].Value = ni.Distance.ToString();
            row.Cells["IDS_BaseCurve"].Value = ni.BaseCurve.Handle.ToString();
            row.Cells["IDS_Notch"].Value = ni.Notch.Handle.ToString();
            row.Cells["IDS_BaseParam"].Value = ni.BaseParam;
            row.Cells["IDS_ReferenePoint"].Value = ni.ReferencePoint.ToString();

            
            
        }

        /// <summary>
        /// Scans the rows in order and returns the first whose size cell text equals size exactly,
        /// case-sensitive. Rows with a null cell are skipped, and null is returned when nothing
        /// matches.
        /// </summary>
        private DataGridViewRow GetRowBySize(string size)
        {
            for(int i = 0; i < Grid.Rows.Count; ++i)
            {
                object value = Grid.Rows[i].Cells["IDS_SizeColumnHeader"].Value;
                if (value != null && value.ToString().Equals(size))
                {
                    return Grid.Rows[i];
                }
            }

            return null;
        }

        private void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if( _islocked == true ){
            return; 
            }

            // Only displacement edits move a notch; changes to the size or hidden columns, such as
            // those SetNotch writes, stop here.
            if (Grid.Columns["IDS_SizeDisplacement"].Index != e.ColumnIndex)
            {
                return;
            }
            if(Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly == true)
            {
                return;
            }



            // A missing or unparsable cell throws inside the transaction. The transaction is then
            // disposed without Commit, so the drawing stays unchanged, and the error is printed.
            try
            {

                // NotchMover
                using (Transaction tr = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
                {

                    // moving the notch to a new position by modifie it's distance value
                    var notchMover = new NotchMover(tr);

                    notchMover.Notch = GetObjectId(e.RowIndex, "IDS_Notch");
                    notchMover.BaseCurve  = GetObjectId(e.RowIndex, "IDS_BaseCurve");
                    notchMover.BaseParam = GetDouble(e.RowIndex, "IDS_BaseParam");
                    notchMover.ReferencePoint  = GetPoint(e.RowIndex, "IDS_ReferenePoint");

                    notchMover.Distance = GetDouble(e.RowIndex, "IDS_SizeDisplacement");

                    // Evaluate runs only after all five inputs are set, and the commit that
                    // follows keeps what it changed through tr; the screen update then redraws it.
                    notchMover.Evaluate();

                    tr.Commit();

                    ZwSoft.ZwCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.UpdateScreen();   
                }
    
            }
            catch(Exception ex)
            {
                ZWPrinter.Print(ex);
                return;
            }
        }

        /// <summary>
        /// Reads a handle string and converts it with fromHandle. An empty cell throws
        /// InvalidCastException and a null cell throws from ToString; both end in the caller's
        /// catch.
        /// </summary>
        private ObjectId GetObjectId(int rowIndex, string columnID)
        {
            string handle = Grid.Rows[rowIndex].Cells[columnID].Value.ToString();

            if (handle.Length == 0)
            {
                throw new InvalidCastException();
            }

            return handle.fromHandle();
        }

        private Point3d GetPoint(int rowIndex, string columnID)
        {
            string pointString = Grid.Rows[rowIndex].Cells[columnID].Value.ToString();

            if (pointString.Length == 0)
            {
                throw new InvalidCastException();
            }
            // Expects the Point3d text form, for example "(1,2,3)". Trimming the parentheses
            // leaves "1,2,3", which splits into parts parsed as x=1, y=2, z=3; any parts past the
            // third are ignored.
            string[] point = pointString.TrimStart("(".ToCharArray()).TrimEnd(")".ToCharArray()).Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            if( point.Length < 3)
            {
                throw new InvalidCastException();
            }

            double x;
            if(!Double.TryParse(point[0], out x))
            {
                throw new InvalidCastException();
            }
            double y;
            if (!Double.TryParse(point[1], out y))
            {
                throw new InvalidCastException();
            }
            double z;
            if (!Double.TryParse(point[2], out z))
            {
                throw new InvalidCastException();
            }
            return new Point3d(x,y,z);
        }

        /// <summary>
        /// Parses the cell's text, so the BaseParam double stored by SetNotch goes through ToString
        /// and back. A null value or unparsable text throws InvalidCastException.
        /// </summary>
        private Double GetDouble(int rowIndex, string ColumnId)
        {
            object value = Grid.Rows[rowIndex].Cells[ColumnId].Value;
            if(value == null)
            {
                throw new InvalidCastException();
            }
            double v;
            if(! Double.TryParse(value.ToString(), out v))
            {
                throw new InvalidCastException();
            }
            return v;

        }
        internal void Lockhandler()
        {
            _islocked = true;
        }

        internal void UnLockhandler()
        {
            _islocked = false;
        }
    }
}

// Stand-in for DevExpress's DevExpress.XtraGrid.Views.BandedGrid (a grid view whose columns sit under band headers).
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    /// <summary>A grid view showing the columns of its bands, band by band, under a row of band captions.</summary>
    public class BandedGridView : GridView
    {
        public BandedGridView() { Bands = new GridBandCollection(this); Indicator.View = this; }

        public GridBandCollection Bands { get; }
        public IndicatorOptions Indicator { get; } = new IndicatorOptions();

        internal override bool HasBands { get { return true; } }
        internal override bool IndicatorShown { get { return base.IndicatorShown && Indicator.Visible; } }

        internal override List<GridColumn> ShownColumns()
        {
            List<GridColumn> l = new List<GridColumn>();
            foreach (GridBand b in Bands)
                if (b.Visible)
                    foreach (GridColumn c in b.Columns) if (c.VisibleIndex >= 0 && Columns.Contains(c) && (c.GroupIndex < 0 || OptionsView.ShowGroupedColumns)) l.Add(c);
            return l;
        }

        internal override IEnumerable<KeyValuePair<string, List<GridColumn>>> BandSpans()
        {
            foreach (GridBand b in Bands)
                if (b.Visible) yield return new KeyValuePair<string, List<GridColumn>>(b.Caption, new List<GridColumn>(b.Columns.Cast()));
        }

        internal override void OnColumnRemoved(GridColumn c)
        {
            foreach (GridBand b in Bands) b.Columns.Remove(c as BandedGridColumn);
            base.OnColumnRemoved(c);
        }
    }

    public class BandedGridColumn : GridColumn { }

    public class GridBand : Component
    {
        internal BandedGridView View;
        string caption = "";
        public GridBand() { Columns = new GridBandColumnCollection(this); }

        public string Name { get; set; } = "";
        public string Caption { get { return caption; } set { caption = value ?? ""; Changed(); } }
        public int Width { get; set; } = 75;
        public bool Visible { get; set; } = true;
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public GridBandColumnCollection Columns { get; }

        internal void Changed() { if (View != null) View.OnColumnsChanged(true); }
    }

    public class GridBandColumnCollection : CollectionBase
    {
        readonly GridBand band;
        internal GridBandColumnCollection(GridBand band) { this.band = band; }

        public BandedGridColumn this[int i] { get { return (BandedGridColumn)List[i]; } }
        /// <summary>
        /// A column added to a second band stays in the first, so it shows under both. In the
        /// library a banded column belongs to one band only, and adding it to another band moves it
        /// there.
        /// </summary>
        public void Add(BandedGridColumn c) { if (!List.Contains(c)) List.Add(c); }
        public void Remove(BandedGridColumn c) { if (c != null && List.Contains(c)) List.Remove(c); }
        internal IEnumerable<GridColumn> Cast() { foreach (GridColumn c in List) yield return c; }
        protected override void OnInsertComplete(int index, object value) { band.Changed(); }
        protected override void OnRemoveComplete(int index, object value) { band.Changed(); }
    }

    public class GridBandCollection : CollectionBase
    {
        readonly BandedGridView view;
        internal GridBandCollection(BandedGridView view) { this.view = view; }

        public GridBand this[int i] { get { return (GridBand)List[i]; } }
        public int Add(GridBand b) { return List.Add(b); }
        public void AddRange(GridBand[] bands) { foreach (GridBand b in bands) List.Add(b); }
        public void Remove(GridBand b) { if (List.Contains(b)) List.Remove(b); }
        protected override void OnInsertComplete(int index, object value) { ((GridBand)value).View = view; view.OnColumnsChanged(true); }
        protected override void OnRemoveComplete(int index, object value) { ((GridBand)value).View = null; view.OnColumnsChanged(true); }
    }
}

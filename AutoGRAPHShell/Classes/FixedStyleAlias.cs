// The side a grid's band is fixed to, as the settings keep it (FixedPrm): the grid's own FixedStyle.
global using AGFixedStyle = DevExpress.XtraGrid.Columns.FixedStyle;

/*
 * Lays out a grid over the upper part of the control and a hidden combo box below it; grid value
 * changes go to OnCellValueChanged.
 */
namespace IxlaBex
{
  partial class Notch_Palette
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.CutOrSeamSelector = new System.Windows.Forms.ComboBox();
      this.Grid = new System.Windows.Forms.DataGridView();
      ((System.ComponentModel.ISupportInitialize)(this.Grid)).BeginInit();
      this.SuspendLayout();
      // 
      // CutOrSeamSelector
      // 
      this.CutOrSeamSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.CutOrSeamSelector.FormattingEnabled = true;
      this.CutOrSeamSelector.Location = new System.Drawing.Point(3, 232);
      this.CutOrSeamSelector.Name = "CutOrSeamSelector";
      this.CutOrSeamSelector.Size = new System.Drawing.Size(174, 21);
      this.CutOrSeamSelector.TabIndex = 0;
      this.CutOrSeamSelector.Visible = false;
      // 
      // Grid
      // 
      this.Grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.Grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      
      this.Grid.Location = new System.Drawing.Point(3, 3);
      this.Grid.Name = "Grid";
      this.Grid.Size = new System.Drawing.Size(174, 211);
      this.Grid.TabIndex = 1;
      this.Grid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellValueChanged);
      // 
      // Notch_Palette
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.Grid);
      this.Controls.Add(this.CutOrSeamSelector);
      this.Name = "Notch_Palette";
      this.Size = new System.Drawing.Size(180, 375);
      ((System.ComponentModel.ISupportInitialize)(this.Grid)).EndInit();
      this.ResumeLayout(false);

    }

    private System.Windows.Forms.ComboBox CutOrSeamSelector;
    private System.Windows.Forms.DataGridView Grid;
  }
}

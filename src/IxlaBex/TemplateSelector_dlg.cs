/*
 * Windows Forms dialog that fills a single-selection list with previews of the .dwg files in
 * DefaultPath and takes a numeric size in a text box. When the user clicks OK or double-clicks the
 * list, the chosen item's Tag string goes into Selected and the dialog closes. Callers set
 * DefaultPath before showing it and may retitle it with SetLabel and SetSizeLabel. Afterwards they
 * read Selected and MarkSize.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZWLibrary;

namespace IxlaBex
{
  /// <summary>
  /// Summary description for TemplateSelector_dlg.
  /// </summary>
  public class TemplateSelector_dlg : Form
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    private DwgListView Previews_list;
    private Button OK;
    private TextBox SizeSelector;
    private System.Windows.Forms.Label Size_Label;

    public string DefaultPath { get; set; }
    public string Selected { get; set; }

    public TemplateSelector_dlg() {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

    }

    /// <summary>
    /// Handle Button event.
    /// </summary>
    private void OK_Click(System.Object sender, System.EventArgs e) {
      RefreshSelected();
      Close();
    }

    /// <summary>
    /// Read the selected sheet from the listview.
    /// </summary>
    private void RefreshSelected() {
      ListView.SelectedListViewItemCollection items = Previews_list.SelectedItems;
      // An empty string, not null, means nothing was chosen. Only the first item is read because
      // MultiSelect is off.
      if (items.Count == 0) { Selected = ""; return; }
      Selected = items[0].Tag.ToString();
    }

    /// <summary>
    /// Get/set the size of this mark.
    /// </summary>
    public double MarkSize {
      get {
        double value;
        // Empty or unparseable text, such as "abc", returns 0.0, so zero and invalid input look
        // alike. Parsing and the setter both use the current culture.
        if (double.TryParse(SizeSelector.Text, out value)) {
          return value;
        }
        else
          return 0.0;
      } set { SizeSelector.Text = value.ToString(); }
    }

    /// <summary>
    /// Populate the list view with the available 'mark' templates.
    /// </summary>
    private void OnLoad(object sender, EventArgs e) {
      // The list is filled on Load, so DefaultPath must be set before the form is shown.
      Previews_list.LoadFiles(DefaultPath, "*.dwg");
    }

    private void OnDblClick(object sender, EventArgs e) {
      RefreshSelected();
      Close();
    }

    private void Previews_list_SelectedIndexChanged(object sender, EventArgs e) {

    }

    internal void SetLabel(string p) {
      Text = p;
    }

    internal void SetSizeLabel(string p) {
      Size_Label.Text = p;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing) {
        if (null != components) {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      components = new System.ComponentModel.Container();
      OK = new System.Windows.Forms.Button();
      SizeSelector = new System.Windows.Forms.TextBox();
      Size_Label = new System.Windows.Forms.Label();
      Previews_list = new ZWLibrary.DwgListView(64);
      SuspendLayout();

      //
      // Previews_list
      // 
      Previews_list.Location = new System.Drawing.Point(12, 12);
      Previews_list.MultiSelect = false;
      Previews_list.Name = "Previews_list";
      Previews_list.Size = new System.Drawing.Size(528, 202);
      Previews_list.TabIndex = 0;
      Previews_list.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
      Previews_list.UseCompatibleStateImageBehavior = false;
      Previews_list.SelectedIndexChanged += new System.EventHandler(Previews_list_SelectedIndexChanged);
      Previews_list.DoubleClick += OnDblClick;
      // 
      // OK
      // 
      OK.Location = new System.Drawing.Point(465, 224);
      OK.Name = "OK";
      OK.Size = new Size(75, 23);
      OK.TabIndex = 1;
      OK.Text = "OK";
      OK.UseVisualStyleBackColor = true;
      OK.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
      OK.Click += OK_Click;

      // SizeSelector
      // 
      SizeSelector.Location = new System.Drawing.Point(110, 226);
      SizeSelector.Name = "SizeSelector";
      SizeSelector.Size = new System.Drawing.Size(100, 20);
      SizeSelector.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
      SizeSelector.TabIndex = 2;

      Size_Label.AutoSize = true;
      Size_Label.Location = new System.Drawing.Point(35, 229);
      Size_Label.Name = "Size_Label";
      Size_Label.Size = new System.Drawing.Size(55, 13);
      Size_Label.TabIndex = 3;
      Size_Label.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
      Size_Label.Text = "IDS_SIZE";
      // 
      // TemplateSelector_dlg
      // 
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      ClientSize = new System.Drawing.Size(552, 259);
      Controls.Add(Size_Label);
      Controls.Add(SizeSelector);
      Controls.Add(OK);
      Controls.Add(Previews_list);
      Name = "TemplateSelector_dlg";
      this.StartPosition = FormStartPosition.CenterParent;
      Text = "IDS_SelectTemplate";
      Load += OnLoad;
      ResumeLayout(false);
      PerformLayout();

    }
  }
}

using ZwSoft.ZwCAD.DatabaseServices;

namespace IxlaBex {
  public class ZW_Sizes :Sizes {

    /// <summary>
    /// The active sizes of the working drawing, one per size, in layer order; the layers of size "0"
    /// ("0", "0~", ...) and the form-validation marker layer are left out.
    /// </summary>
    public ZW_Sizes() {
      var db = HostApplicationServices.WorkingDatabase;
      using (var tr = db.TransactionManager.StartTransaction()) {
        var layers = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);
        foreach (ObjectId id in layers) {
          string name = ((LayerTableRecord)tr.GetObject(id, OpenMode.ForRead)).Name;
          var size = Size_Layer.GetSizeByLayerName(name);
          if (size.Name == "0" || name == FormValidationLayerName)
            continue;
          if (!Has(size))
            Add(size);
        }
        tr.Commit();
      }
    }

    /// <summary>
    /// Copies the references to the same size objects, so changing an item in one list also changes
    /// it in the other.
    /// </summary>
    public ZW_Sizes(ZW_Sizes sizes) {
      sizes.ForEach(n => { Add(n); });
    }
    private string FormValidationLayerName => BaseSettings.Form_Validation;
  }
}

namespace IxlaBex {
  public class ZW_Sizes :Sizes {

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

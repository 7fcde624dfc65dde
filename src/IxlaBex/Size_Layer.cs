/*
 * Reads size information from layer names. The "^" marker means the base size, and the size name
 * is what remains after the base, tech ("~") and cut markers are removed.
 */
namespace IxlaBex {
  internal class Size_Layer {
    public static IxlaBexSize GetSizeByLayerName(string layer) {
      bool isBase = layer.Contains(IxlaBex.IxlaBexSize.BASE_NAME_MARKER);
      return new IxlaBexSize(GetSizeNameByLayerName(layer), isBase);
    }

    /// <summary>
    /// For example, "^M~" gives "M".
    /// </summary>
    public static string GetSizeNameByLayerName(string layer) =>
      layer.Replace(IxlaBex.IxlaBexSize.BASE_NAME_MARKER, "")
           .Replace(TechLine.MARKER, "")
           .Replace(CutLine.MARKER, "");
    internal static bool IsCutLayer(string layer) => layer.Contains(CutLine.MARKER);
    /// <summary>
    /// A seam layer has neither a tech marker nor a cut marker; a base marker does not affect the
    /// result.
    /// </summary>
    internal static bool IsSeamLayer(string layer) {
      string name = layer;
      name = name.Replace(TechLine.MARKER, "");
      name = name.Replace(CutLine.MARKER, "");
      return layer.Equals(name);
    }
    internal static bool IsBaseSize(string layer) => layer.Contains(IxlaBexSize.BASE_NAME_MARKER);
  }
}

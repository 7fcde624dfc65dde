/*
 * Describes one size by its name and whether it is the base size, and builds the layer name used
 * for that size's entities from those two values.
 */
namespace IxlaBex {
  public class IxlaBexSize {
    public static string BASE_NAME_MARKER = "^";

    public string Name { get; set; }
    public bool IsBase { get; set; }

    public IxlaBexSize() {
      Name = "";
      IsBase = false;
    }

    public IxlaBexSize(string name) {
      Name = name;
      IsBase = false;
    }

    public IxlaBexSize(string sizeName, bool isBase) {
      Name = sizeName;
      IsBase = isBase;
    }

    /// <summary>
    /// A base size named "M" gives the layer "^M"; any other size gives its bare name.
    /// </summary>
    internal string Layer() {
      if (IsBase)
        return BASE_NAME_MARKER + Name;
      else
        return Name;
    }
  }
}

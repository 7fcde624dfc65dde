/*
 * A tech-line layer is the size's layer followed by "~", so base size "M" gives "^M~".
 */
namespace IxlaBex {
  public class TechLine {
    public static string MARKER = "~";
    public static string Layer(IxlaBexSize size) => size.Layer() + MARKER;
  }
}

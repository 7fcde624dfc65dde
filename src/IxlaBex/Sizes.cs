/*
 * A list of sizes with lookups by exact, case-sensitive name. Has compares names only, so IsBase
 * plays no part in the match. Get and Base return the first match, or null when there is none.
 */
using System.Collections.Generic;

namespace IxlaBex {
  public class Sizes : List<IxlaBexSize> {
    public bool Has(string size) => Has(new IxlaBexSize(size));
    public bool Has(IxlaBexSize size) {
      foreach (var item in this) {
        if (item.Name.Equals(size.Name))
          return true;
      }
      return false;
    }
    public IxlaBexSize Get(string name) {
      foreach (var item in this) {
        if (item.Name.Equals(name)) {
          return item;
        }
      }
      return null;
    }
    public IxlaBexSize Base() {
      foreach (var item in this) {
        if (item.IsBase) {
          return item;
        }
      }
      return null;
    }
  }
}

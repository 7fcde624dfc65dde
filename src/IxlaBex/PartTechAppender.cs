/*
 * Copies a symbol, given by id or as an entity, into the part's form on each size that
 * ActiveSizes.GetWith0 yields. The ids of the copies are not kept.
 */
using ZwSoft.ZwCAD.DatabaseServices;

namespace IxlaBex {
  public class PartTechAppender {
    private string _partName;
    public PartTechAppender(string partName) {
      _partName = partName;
    }

    internal void Clone(ObjectId symbol, Transaction tr) {
      var act = new ActiveSizes();
      foreach (var size in act.GetWith0()) {
        new FormTechAppender(new Forma(_partName, size.Name), tr).Clone(symbol, out ObjectId clone);
      }
    }

    internal void Clone(Entity entity, Transaction tr) {
      var act = new ActiveSizes();
      foreach (var size in act.GetWith0()) {
        new FormTechAppender(new Forma(_partName, size.Name), tr).Clone(entity, out ObjectId clone);
      }
    }
  }
}

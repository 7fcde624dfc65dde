/*
 * Holds one notch inserter per size and applies a distance, a template or an angle to all of them
 * in one call. Evaluate inserts the notches in list order, and Items gathers each inserter's Notch
 * id, including null ids.
 */
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.DatabaseServices;
using System;
using System.Collections.Generic;

namespace IxlaBex {
  public class NotchInserters : List<NotchInserter> {
    public Point3d Base { get; set; }

    internal void Evaluate() {
      foreach (var item in this) {
        item.Evaluate();
      }
    }

    internal void SetDistance(double d) {
      foreach (var item in this) {
        item.Distance = d;
      }
    }

    internal void SetTemplate(string p) {
      foreach (var item in this) {
        item.Template = p;
      }
    }

    public ObjectIdCollection Items {
      get {
        var list = new ObjectIdCollection();
        foreach (var i in this) {
          list.Add(i.Notch);
        }
        return list;
      }
    }

    public void SetAngle(double angle) {
      foreach (var item in this) {
        item.Rotation = angle;
      }
    }

    /// <summary>
    /// Matches the size name ignoring case and returns the first match, or null when no inserter
    /// has that size.
    /// </summary>
    internal NotchInserter GetAtSize(string selsize) {
      foreach (var item in this) {
        if (item.Size.Equals(selsize, StringComparison.InvariantCultureIgnoreCase))
          return item;
      }
      return null;
    }
  }
}

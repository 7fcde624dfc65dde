/*
 * Contract for objects that produce a Forma through Form().
 */
using ZwSoft.ZwCAD.DatabaseServices;

namespace IxlaBex
{
    public interface IFormSelector
    {
        Forma Form();
    }
}

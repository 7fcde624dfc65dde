/*
 * Base for commands that place copies of a chosen block symbol repeatedly until the user stops.
 * Initialize refreshes the active sizes. Evaluate picks a template, then loops: it creates a
 * temporary reference, lets the point selector place it, and inserts a copy in its own
 * transaction. The subclass calls Finalize afterward to save its selector settings. Each copy goes
 * into the part found under the picked point, or plainly into the drawing when none is found.
 */
using System;
using System.Windows.Forms;
using ZWLibrary;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.Runtime;

namespace IxlaBex
{
    public abstract class SymbolInsert_cmd : Command
    {
        protected TemplateSelector _templateSelector;
        protected PointSelector _pointselector;
        protected ZwSoft.ZwCAD.DatabaseServices.Transaction _tr;
        BlockReference _entity;
        protected SymbolInsert_cmd(TemplateSelector templateSelector, PointSelector pointselector)
        : base()
        {
            this._templateSelector = templateSelector;
            this._pointselector = pointselector;
        }

        protected SymbolInsert_cmd(TemplateSelector templateSelector, string prompt)
        : base()
        {
            this._templateSelector = templateSelector;
            this._pointselector = new JigMoveBlockPointSelector(prompt);
        }

        protected override ErrorStatus Initialize()
        {
            ErrorStatus erst = base.Initialize();
            if (erst != ErrorStatus.OK)
            {
                return erst;
            }

            ActiveSizes.Refresh();
            return ErrorStatus.OK;
        }

        /// <summary>
        /// Block definition id, cached after the first successful import. It stays null, and the
        /// import is retried, while importing fails.
        /// </summary>
        ObjectId _symbolDefinition;
        protected virtual void Evaluate()
        {
            try
            {
                _templateSelector.Evaluate();
                if (string.IsNullOrEmpty(this._templateSelector.Selected))
                {
                    return;
                }

                // The loop ends when no symbol can be loaded or the point prompt returns anything
                // but OK. The next step needs a JigMoveBlockPointSelector, the type the
                // prompt-taking constructor creates.
                while (this.insertAsTempBlock() == ErrorStatus.OK)
                {
                    (_pointselector as JigMoveBlockPointSelector).entity = this._entity;
                    if (this._pointselector.Evaluate() != ErrorStatus.OK)
                    {
                        break;
                    }

                    this.insertSymols();
                }
            }
            catch (System.Exception e)
            {
                // A cancel ends the command silently; any other error is printed.
                if ((e is CommandCanceledException))
                {
                    return;
                }
                ZWPrinter.Print(e);
            }
            finally
            {
                // Disposes the last temporary reference; earlier ones are disposed by
                // insertAsTempBlock.
                _entity?.Dispose();
            }
        }

        protected virtual void insertSymols()
        {
            try
            {
                // The transaction must start before the part name is read, because the form
                // selector is built with the current _tr.
                this.startTransaction();
                string pname = this.SelectedPartName;
                // With no part under the point, the symbol is cloned into the drawing without
                // joining any group.
                if (string.IsNullOrEmpty(pname))
                {
                    ObjectId cloneId;
                    ZWDrawer.Clone(this._entity, out cloneId, _tr);
                    return;
                }

                PartTechAppender appender = new PartTechAppender(pname);
                appender.Clone(this._entity, _tr);
            }
            catch (System.Exception e)
            {
                ZWPrinter.Print(e);
                // A placement that failed part way is dropped whole.
                this._tr?.Dispose();
                this._tr = null;
            }
            finally
            {
                // Commit runs in finally; after a failure the transaction is already closed.
                this.commit();
            }
        }

        ErrorStatus insertAsTempBlock()
        {
            if (this.Symbol.IsNull)
            {
                return ErrorStatus.EntityDoesNotExist;
            }

            this._entity?.Dispose();
            // Each pass gets a new reference at the origin, scaled by the template's MarkSize.
            this._entity = new BlockReference(ZwSoft.ZwCAD.Geometry.Point3d.Origin, this.Symbol);
            this._entity.ScaleFactors = new Scale3d(this._templateSelector.MarkSize);
            return ErrorStatus.OK;
        }

        IFormSelector formSelector
        {
            get
            {
                // Built anew on each access from the last picked point and the transaction open at
                // that moment.
                return new ByPositionFormSelector(this._pointselector.Selected, this._tr);
            }
        }

        string SelectedPartName
        {
            get
            {
                return this.formSelector.Form().Name;
            }
        }

        private ObjectId Symbol
        {
            get
            {
                if (this._symbolDefinition.IsNull)
                {
                    var bimp = new BlockImporter(this._templateSelector.Selected);
                    if (bimp.Evaluate() == ErrorStatus.OK)
                    {
                        this._symbolDefinition = bimp.Definition;
                    }
                }

                return this._symbolDefinition;
            }
        }

        protected virtual void Finalize()
        {
            this.saveMem();
        }

        protected abstract void saveMem();

        protected void startTransaction()
        {
            var db = HostApplicationServices.WorkingDatabase;
            this._tr = db.TransactionManager.StartTransaction();
        }

        /// <summary>
        /// Does nothing when no transaction is open, which is how a failed insert skips the commit.
        /// </summary>
        protected void commit()
        {
            if (this._tr != null)
            {
                this._tr.Commit();
                this._tr.Dispose();
                this._tr = null;
            }
        }
    }
}

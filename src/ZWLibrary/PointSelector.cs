using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.Runtime;

namespace ZWLibrary
{
    public class PointSelector
    {
        protected Point3d _selected;
        private PromptPointOptions _opt;

        public PointSelector(string prompt)
        {
            _opt = new PromptPointOptions(prompt);
        }

        protected string Prompt
        {
            get { return _opt.Message; }
        }

        internal virtual ErrorStatus Evaluate()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;

            PromptPointResult res = doc.Editor.GetPoint(_opt);
            if (res.Status != PromptStatus.OK)
                return ErrorStatus.UserBreak;
            _selected = res.Value;
            return ErrorStatus.OK;
        }

        public Point3d Selected
        {
            get { return _selected; }
        }
    }

    /// <summary>
    /// Drags the block reference to place with the cursor; the dragged point is the one selected.
    /// </summary>
    public class JigMoveBlockPointSelector : PointSelector
    {
        public BlockReference entity { get; set; }

        public JigMoveBlockPointSelector(string prompt) : base(prompt)
        {
        }

        internal override ErrorStatus Evaluate()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;

            var jig = new MoveJig(entity, Prompt);
            PromptResult res = doc.Editor.Drag(jig);
            if (res.Status != PromptStatus.OK)
                return ErrorStatus.UserBreak;
            _selected = entity.Position;
            return ErrorStatus.OK;
        }

        class MoveJig : EntityJig
        {
            private string _prompt;
            private Point3d _position;

            public MoveJig(BlockReference entity, string prompt) : base(entity)
            {
                _prompt = prompt;
                _position = entity.Position;
            }

            protected override SamplerStatus Sampler(JigPrompts prompts)
            {
                var opts = new JigPromptPointOptions();
                opts.Message = _prompt;
                var res = prompts.AcquirePoint(opts);
                if (res.Status != PromptStatus.OK)
                    return SamplerStatus.Cancel;
                if (res.Value == _position)
                    return SamplerStatus.NoChange;
                _position = res.Value;
                return SamplerStatus.OK;
            }

            protected override bool Update()
            {
                ((BlockReference)Entity).Position = _position;
                return true;
            }
        }
    }
}

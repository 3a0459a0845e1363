/*
 * A CtrlAction that passes its caller to the base class and whose Run does nothing.
 */
using SuperMap.Desktop.Properties;

namespace SuperMap.Desktop
{
    class CtrlActionNewVideoForm : CtrlAction
    {
        public CtrlActionNewVideoForm(IBaseItem caller) : base(caller)
        {
        }

        public override void Run()
        {
        }
    }
}

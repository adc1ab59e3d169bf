/*
 * Groups a control, one of two handler kinds and an optional argument into one object; the
 * constructor leaves every member null for the caller to fill in.
 */
using System;
using System.Windows.Forms;

namespace TordeRix.Delegate
{
    public class InvokeParams
    {
        public Control _Ctrl
        {
            get;
            set;
        }
        public MyWindowInvokeHandler _InvokeHandler
        {
            get;
            set;
        }
        public MyWindowParamInvokeHandler _ParamInvokeHandler
        {
            get;
            set;
        }
        public object _Param
        {
            get;
            set;
        }

        public InvokeParams()
        {
            _Ctrl = null;
            _InvokeHandler = null;
            _ParamInvokeHandler = null;
            _Param = null;
        }

    }
}

/*
 * Declares four void callback delegate types: two take no arguments, two take one object.
 */
using System;

namespace TordeRix.Delegate
{
    public delegate void MyInvokeHandler();
    public delegate void MyParamInvokeHandler(Object obj);

    public delegate void MyWindowInvokeHandler();
    public delegate void MyWindowParamInvokeHandler(Object obj);

}

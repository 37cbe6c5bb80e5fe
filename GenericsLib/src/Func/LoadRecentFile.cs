/*
 * Declares a delegate type that takes one file path string and returns nothing.
 */
using System;

namespace GenericsLib.Func
{
    public delegate void LoadRecentFileEventHandler(string sFilePath);
}

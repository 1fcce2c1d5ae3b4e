/*
 * Holds the mouse-down callbacks, each taking the click's X and Y and returning whether it handled
 * it.
 */
using System;
using System.Collections.Generic;
using DwrUtility;
using Tool.Models;
using System.Windows.Forms;

namespace Tool.MainForm
{
    class MouseHookState
    {
        /// <summary>
        /// 鼠标点击回调
        /// </summary>
        internal List<Func<int,int,bool>> MouseHandlers { get; set; }

    }
}

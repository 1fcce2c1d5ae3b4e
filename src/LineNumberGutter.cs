using System;
using System.Drawing;
using System.Windows.Forms;
using DwrUtility;
using Tool.Common;
using Tool.Handler;

namespace Tool.MainForm
{
    class LineNumberGutter
    {
        #region Load
        /// <summary>
        /// Keeps the line number box ln in step with the text box rtb as text changes, scrolls or
        /// resizes.
        /// </summary>
        static internal void Init(LineNumberHost self)
        {
            #region 行号
            LineNumberSync.A(WdfLine, new RichTextBox[] { self.rtb, self.ln });
            #region 文本变化：记录
            self.rtb.TextChanged += (s, e) =>
            {
                UpdateLineNumbers(self, true);
            };
            #endregion

            #region 垂直滚动：记录
            // Scrolling only moves the view, so the line map is reused and not rebuilt.
            self.rtb.VScroll += (s, e) =>
            {
                UpdateLineNumbers(self, false);
            };

            self.rtb.Resize += (s, e) =>
            {
                UpdateLineNumbers(self, true);
            };
            #endregion

            #region 鼠标到记录框中
            self.rtb.MouseEnter += (s, e) =>
            {
                self.Me(true);
            };
            #endregion

            #region 鼠标离开记录框
            self.rtb.MouseLeave += (s, e) =>
            {
                self.Me(false);
            };
            #endregion
            #endregion
        }
        #endregion

        #region Others
        /// <summary>
        /// update
        /// </summary>
        /// <param name="self"></param>
        static private void UpdateLineNumbers(LineNumberHost self, bool b)
        {
                #region 获得当前屏幕区域第0个字符
                Point topRstPoint = new Point(0, 0);
                int top = self.rtb.GetCharIndexFromPosition(topRstPoint);
                int topLine = self.rtb.GetLineFromCharIndex(top);
                #endregion

                #region 获得当前屏幕区域最后一个字符
                Point rightBottomRstPoint = new Point();
                rightBottomRstPoint.X = self.ClientRectangle.Width;
                rightBottomRstPoint.Y = self.ClientRectangle.Height;
                int end = self.rtb.GetCharIndexFromPosition(rightBottomRstPoint);
                int endLine = self.rtb.GetLineFromCharIndex(end);
                #endregion

                #region 最后一个字符相对于当前控件区域左上角的坐标
                Point EndChar = self.rtb.GetPositionFromCharIndex(end);
                #endregion

                #region 设置行号位置
                // Shifts the number box up by part of a line, so numbers line up with a partly
                // visible top line.
                int offset = EndChar.Y % WdfLine;
                self.ln.Location = new Point(0, offset > 0 ? offset - WdfLine : 0);//设置行号位置
                // The number box is one line taller than the view, so the shift never leaves a gap
                // at the bottom.
                if (self.ln.Height != self.ClientRectangle.Height + WdfLine)
                {
                    self.ln.Height = self.ClientRectangle.Height + WdfLine;
                }
                #endregion

                #region 设置分隔器距离
                int topDistance;
                // Widens the gutter as the visible line count gains digits; 20 pixels fit two
                // digits, up to 51 for six or more.
                if (endLine < 98)//99-2 = 97 
                {
                    topDistance = 20;
                }
                else if (endLine < 998)//999-1 = 998
                {
                    topDistance = 28;
                }
                else if (endLine < 9998)//9999-1 = 9998
                {
                    topDistance = 36;
                }
                else if (endLine < 99998)//99999-1 = 99998
                {
                    topDistance = 43;
                }
                else
                {
                    topDistance = 51;
                }

                // Assigns only on change to avoid needless relayout on every scroll.
                if (self.sc.SplitterDistance != topDistance + 2)
                {
                    self.sc.SplitterDistance = topDistance + 2;//设置分割线距离
                }

                #endregion

                #region 设置高度+设置行号
                if (self.ln.Width != topDistance)
                {
                    self.ln.Width = topDistance;
                }

                // The map is built on first use and again on text or size changes only.
                if (self.Ns == null)
                {
                    self.Ns = GetShowLineNumbers(self);
                }
                else if(b)
                {
                    self.Ns = GetShowLineNumbers(self);
                }

                if (self.rtb.Lines.Length<2)
                {
                    self.ln.Text = 1 + "";
                }
                else
                {
                    #region 设置行号

                    self.ln.Text = "";//防止原有行号遗漏

                    #region String.Format性能差，改用StringBuilder后性能提高
                    System.Text.StringBuilder ls = new System.Text.StringBuilder();
                    // A trailing newline adds an empty last line that still needs its own row.
                    int t = self.rtb.Text.EndsWith("\n") ? 1 : 0;
                    for (int i = topLine; i <= endLine + t; i++)
                    {
                        int n;
                        // Screen rows with no number are left blank, as for continuation rows of a
                        // wrapped line.
                        if (self.Ns.TryGetValue(i + 1, out n))
                        {
                            ls.Append(string.Format("{0}\r\n", n));
                        }
                        else
                        {
                            ls.Append("\r\n");
                        }
                    }
                    self.ln.Text = ls.ToString();//显示行号
                    #endregion

                    #endregion
                }

                #endregion

               

                self.lblRs.Text = string.Format(LabelTexts.Sb,self.rtb.Lines.Length);
        }

        /// <summary>
        /// Get Show Line Number
        /// 
        /// 2.0版本将直接开始序号（默认就是开始序号）改为有内容开始序号
        /// </summary>
        /// <returns></returns>
        static private System.Collections.Generic.Dictionary<int, int> GetShowLineNumbers(LineNumberHost self)
        {
            // Maps each screen row, from 1, to the number of the text line it starts, so wrapped
            // lines are numbered once.
            bool b = true;

            int r = 1;
            var dct = new System.Collections.Generic.Dictionary<int, int>();

            bool f = true;
            int g = 1;

            var lsrt = self.rtb.Text.Split('\n');
            var ls = new System.Collections.Generic.List<string>(lsrt);

            int sm = 0;
            var rns = new System.Collections.Generic.List<int>();

            foreach (var item in ls)
            {
                // Collects the char index at which each text line after the first begins; "ab\ncd"
                // gives 3.
                if (rns.Count < ls.Count - 1)
                {
                    sm += item.Length + 1;
                    rns.Add(sm);
                }
            }

            while (b)
            {
                if (f)
                {
                    dct.Add(r, g);
                    g++;
                }

                // Returns -1 past the last row, which ends the loop.
                int inx = self.rtb.GetFirstCharIndexFromLine(r);
                if (inx != -1)
                {
                    // A row starting at one of those indexes begins a new text line and gets the
                    // next number.
                    f = rns.Contains(inx);
                    r++;
                }
                else
                {
                    b = false;
                }
            }

            return dct;
        }

        /// <summary>
        /// Line height in pixels used for the gutter offset and height.
        /// </summary>
        static int WdfLine = 20;
        #endregion
    }
}

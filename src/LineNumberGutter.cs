/*
 * Keeps a line-number gutter, a second RichTextBox, beside a TitledTextBox's content box,
 * numbering only the rows currently on screen. Init gives both boxes the same line spacing and
 * hooks text, scroll, resize and mouse events. Text changes and resizes rebuild the map from
 * display rows to logical line numbers; scrolling reuses the map. Numbers count logical lines, so
 * rows that continue a wrapped line get a blank entry. The gutter's width and the splitter
 * distance grow with the last visible row, and a label shows the line count.
 */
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
        static internal void Init(TitledTextBox self)
        {
            #region 行号
            // Both boxes get WdfLine spacing so each gutter row lines up with a content row; the
            // offset arithmetic in UpdateLineNumbers relies on this row height.
            ParagraphSpacing.ApplyLineSpacingAll(WdfLine, new RichTextBox[] { self.ContentBox, self.LineNumbers });
            #region 文本变化：记录
            self.ContentBox.TextChanged += (s, e) =>
            {
                UpdateLineNumbers(self, true);
            };
            #endregion

            #region 垂直滚动：记录
            // Scrolling changes neither text nor wrapping, so it passes false and the existing row
            // map is reused.
            self.ContentBox.VScroll += (s, e) =>
            {
                UpdateLineNumbers(self, false);
            };

            self.ContentBox.Resize += (s, e) =>
            {
                UpdateLineNumbers(self, true);
            };
            #endregion

            #region 鼠标到记录框中
            // Mouse enter and leave only forward a flag to the TitledTextBox.
            self.ContentBox.MouseEnter += (s, e) =>
            {
                self.SetMouseOver(true);
            };
            #endregion

            #region 鼠标离开记录框
            self.ContentBox.MouseLeave += (s, e) =>
            {
                self.SetMouseOver(false);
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
        static private void UpdateLineNumbers(TitledTextBox self, bool b)
        {
                #region 获得当前屏幕区域第0个字符
                // Reads the characters at the top-left and bottom-right of the visible area to get
                // the first and last display rows (zero-based) to number. Argument b is true when
                // text or size changed and the row map must be rebuilt.
                Point topRstPoint = new Point(0, 0);
                int top = self.ContentBox.GetCharIndexFromPosition(topRstPoint);
                int topLine = self.ContentBox.GetLineFromCharIndex(top);
                #endregion

                #region 获得当前屏幕区域最后一个字符
                Point rightBottomRstPoint = new Point();
                rightBottomRstPoint.X = self.ClientRectangle.Width;
                rightBottomRstPoint.Y = self.ClientRectangle.Height;
                int end = self.ContentBox.GetCharIndexFromPosition(rightBottomRstPoint);
                int endLine = self.ContentBox.GetLineFromCharIndex(end);
                #endregion

                #region 最后一个字符相对于当前控件区域左上角的坐标
                Point EndChar = self.ContentBox.GetPositionFromCharIndex(end);
                #endregion

                #region 设置行号位置
                // Shifts the gutter up so its rows match partially scrolled content rows. For
                // example, if the last character sits at Y 45, the offset is 5 and the gutter
                // moves to Y -15, putting its rows at -15, 5, 25, 45. The gutter is one row taller
                // than the client area so the shift leaves no gap at the bottom.
                int offset = EndChar.Y % WdfLine;
                self.LineNumbers.Location = new Point(0, offset > 0 ? offset - WdfLine : 0);//设置行号位置
                if (self.LineNumbers.Height != self.ClientRectangle.Height + WdfLine)
                {
                    self.LineNumbers.Height = self.ClientRectangle.Height + WdfLine;
                }
                #endregion

                #region 设置分隔器距离
                // Gutter width in pixels chosen by the size of the last visible row index. For
                // example, endLine 150 is below 998 and gives 28, and the splitter is then set 2
                // pixels further, at 30.
                int topDistance;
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

                if (self.InnerSplitter.SplitterDistance != topDistance + 2)
                {
                    self.InnerSplitter.SplitterDistance = topDistance + 2;//设置分割线距离
                }

                #endregion

                #region 设置高度+设置行号
                if (self.LineNumbers.Width != topDistance)
                {
                    self.LineNumbers.Width = topDistance;
                }

                // The map is always built on the first call, even when that call comes from
                // scrolling.
                if (self.IndexMap == null)
                {
                    self.IndexMap = GetShowLineNumbers(self);
                }
                else if(b)
                {
                    self.IndexMap = GetShowLineNumbers(self);
                }

                // Empty text or a single line shows just "1" without consulting the map.
                if (self.ContentBox.Lines.Length<2)
                {
                    self.LineNumbers.Text = 1 + "";
                }
                else
                {
                    #region 设置行号

                    self.LineNumbers.Text = "";//防止原有行号遗漏

                    #region String.Format性能差，改用StringBuilder后性能提高
                    System.Text.StringBuilder ls = new System.Text.StringBuilder();
                    // With a trailing newline the loop covers one more row, so the empty last
                    // line, which has no character for GetCharIndexFromPosition to land on, also
                    // gets its number.
                    int t = self.ContentBox.Text.EndsWith("\n") ? 1 : 0;
                    for (int i = topLine; i <= endLine + t; i++)
                    {
                        int n;
                        // Map keys are one-based display rows, so zero-based row i looks up i + 1;
                        // a missing key means a wrapped continuation row and yields a blank gutter
                        // line.
                        if (self.IndexMap.TryGetValue(i + 1, out n))
                        {
                            ls.Append(string.Format("{0}\r\n", n));
                        }
                        else
                        {
                            ls.Append("\r\n");
                        }
                    }
                    self.LineNumbers.Text = ls.ToString();//显示行号
                    #endregion

                    #endregion
                }

                #endregion

               

                // Counts Lines.Length, the logical lines, not display rows.
                self.ResultLabel.Text = string.Format(LabelTexts.LineCount,self.ContentBox.Lines.Length);
        }

        /// <summary>
        /// Get Show Line Number
        /// 
        /// 2.0版本将直接开始序号（默认就是开始序号）改为有内容开始序号
        /// </summary>
        /// <returns></returns>
        static private System.Collections.Generic.Dictionary<int, int> GetShowLineNumbers(TitledTextBox self)
        {
            // Assigns numbers only to display rows that begin a logical line, walking rows until
            // GetFirstCharIndexFromLine returns -1. For example, "ab\ncd" wrapped as "a","b","cd"
            // gives rows 1→1, 3→2 and no entry for row 2.
            bool more = true;

            int row = 1;
            var numbers = new System.Collections.Generic.Dictionary<int, int>();

            bool startsLine = true;
            int number = 1;

            var parts = self.ContentBox.Text.Split('\n');
            var lines = new System.Collections.Generic.List<string>(parts);

            int offset = 0;
            var lineStarts = new System.Collections.Generic.List<int>();

            // Collects the character index at which each logical line after the first begins,
            // counting each break as one character. For example, "ab\ncd" gives [3].
            foreach (var item in lines)
            {
                if (lineStarts.Count < lines.Count - 1)
                {
                    offset += item.Length + 1;
                    lineStarts.Add(offset);
                }
            }

            // Row 1 is always numbered 1; each later row is numbered only if its first character
            // index is one of lineStarts.
            while (more)
            {
                if (startsLine)
                {
                    numbers.Add(row, number);
                    number++;
                }

                int start = self.ContentBox.GetFirstCharIndexFromLine(row);
                if (start != -1)
                {
                    startsLine = lineStarts.Contains(start);
                    row++;
                }
                else
                {
                    more = false;
                }
            }

            return numbers;
        }

        /// <summary>
        /// Row height in pixels, used both as line spacing for the two boxes and as the modulus for
        /// the gutter offset.
        /// </summary>
        static int WdfLine = 20;
        #endregion
    }
}

/*
 * Fills WinForms combo boxes with fixed option sets. Each extension method builds a label-to-value
 * dictionary and hands it to one of the Set overloads, and every overload ends in the binding
 * overload, which wraps each pair in a ComboItem and makes the list the DataSource. The overloads
 * that pick an item set SelectedIndex only after binding, because assigning DataSource moves the
 * selection. Keys must be unique, since a collection initializer throws on a duplicate key, and a
 * pair's position in the dictionary is the index callers select by.
 */
using Tool.Common;
using Tool.Handler;
using Tool.Models;
using Tool.Service;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Tool.MainForm
{
    static class ComboBoxPresets
    {
        /// <summary>
        /// Shared option text from SettingHandler, used as both label and value in several lists;
        /// it must differ from the other keys of each list or the initializer throws.
        /// </summary>
        static string Same => SettingHandler.Same;
        /// <summary>
        /// Selects the pair whose value matches text under IsEqual. The index is found in the
        /// dictionary's enumeration order, which is the order the binding overload adds items, so
        /// it points at the matching item; with no match FindIndex gives -1, which leaves the combo
        /// box with no selection.
        /// </summary>
        static void Set(ComboBox cb, Dictionary<string, string> dict, string text)
        {
            var list = dict.ToList();
            var index = list.FindIndex(p => p.Value.IsEqual(text));
            Set(cb, dict);
            cb.SelectedIndex = index;
        }
        /// <summary>
        /// Binds, then selects by position; an index outside the item count makes the SelectedIndex
        /// setter throw ArgumentOutOfRangeException.
        /// </summary>
        static void Set(ComboBox cb, Dictionary<string, string> dict, int selectedIndex)
        {
            Set(cb, dict);
            cb.SelectedIndex = selectedIndex;
        }
        /// <summary>
        /// Each key/value pair becomes a ComboItem; the control shows each item's DisplayText
        /// property and reports its RealValue property as SelectedValue. Both members are set
        /// before DataSource, so the list is bound with them already in place.
        /// </summary>
        static void Set(ComboBox cb, Dictionary<string, string> dict)
        {
            var list = new ArrayList();
            foreach (var item in dict)
            {
                list.Add(new ComboItem(item.Key, item.Value));
            }
            cb.DisplayMember = "DisplayText";
            cb.ValueMember = "RealValue";
            cb.DataSource = list;
        }
        internal static void SetUserAgents(this ComboBox cb, TextBox tb)
        {
            var ua0 = "Mozilla/5.0 (Windows NT 6.1; Win64; x64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/81.0.4044.113 Safari/537.36";

            // The first preset is written into the text box and index 0 is selected below, so the
            // text box and the combo box start on the same agent string.
            tb.Text = ua0;
            // The last entry has an empty value, so choosing it yields no preset string.
            var dict = new Dictionary<string, string>
            {
                { "电脑Chrome", ua0},
                { "手机Chrome", "Mozilla/5.0 (iPhone; CPU iPhone OS 11_0 like Mac OS X) AppleWebKit/604.1.38 (KHTML, like Gecko) Version/11.0 Mobile/15A372 Safari/604.1"},
                { "手机微信", "Mozilla/5.0 (linux; android 7.1.1; mi 6 build/nmf26x; wv) applewebkit/537.36 (khtml, like gecko) version/4.0 chrome/53.0.2785.49 mobile mqqbrowser/6.2 tbs/043632 safari/537.36 micromessenger/6.6.1200(0x26060031) nettype/wifi language/zh_cn"},
                { "手机QQ", "Mozilla/5.0 (Linux; Android 5.1; OPPO R9tm Build/LMY47I; wv) AppleWebKit/537.36 (KHTML, like Gecko) Version/4.0 Chrome/53.0.2785.49 Mobile MQQBrowser/6.2 TBS/043128 Safari/537.36 V1_AND_SQ_7.0.0_676_YYB_D PA QQ/7.0.0.3135 NetType/4G WebP/0.3.0 Pixel/1080"},

                { "百度蜘蛛电脑", "Mozilla/5.0 (compatible; Baiduspider/2.0;+http://www.baidu.com/search/spider.html)"},
                { "百度蜘蛛手机", "Mozilla/5.0 (Linux;u;Android 4.2.2;zh-cn;) AppleWebKit/534.46 (KHTML,likeGecko) Version/5.1 Mobile Safari/10600.6.3 (compatible; Baiduspider/2.0;+http://www.baidu.com/search/spider.html)"},
                { "手机支付宝","Mozilla/5.0 (linux; u; android 6.0.1; zh-cn; mi 5 build/mxb48t) applewebkit/537.36 (khtml, like gecko) version/4.0 chrome/40.0.2214.89 ucbrowser/11.6.4.950 uws/2.11.0.39 mobile safari/537.36 ucbs/2.11.0.39 nebula nebulasdk/1.7.0 alipaydefined(nt:wifi,ws:360|0|3.0) aliapp(ap/10.1.10.1226101) alipayclient/10.1.10.1226101 language/zh-hans usestatusbar/true" },
                { "自定义UserAgent","" },
            };

            Set(cb, dict, 0);
        }

        internal static void SetCrawlScopes(this ComboBox cb)
        {
            var dict = new Dictionary<string, string>
            {
                { Same,Same},

                { "保存到根目录", "保存到根目录" },
            };

            // Index 1 selects the second entry rather than the shared Same option.
            Set(cb, dict, 1);
        }

        internal static void SetLinkPaths(this ComboBox cb)
        {
            // In this list and in nine of the lists below, each value is the entry's position as a
            // string, e.g. the second entry carries "1", so SelectedIndex and SelectedValue agree.
            var dict = new Dictionary<string, string>
            {
                { "相对路径","0"},
                { "绝对路径","1"},
            };

            Set(cb, dict, 0);
        }

        internal static void SetInsertCounts(this ComboBox cb)
        {
            // The last entry is a range, so its value "5" is a code of its own rather than a
            // count.
            var dict = new Dictionary<string, string>
            {
                { "-","0"},
                { "1个","1"},
                { "2个","2"},
                { "3个","3"},
                { "4个","4"},
                { "2-4个","5"},
            };

            Set(cb, dict, 0);
        }
        internal static void SetLinkRecognition(this ComboBox cb)
        {
            var dict = new Dictionary<string, string>
            {
                { "关闭","0"},
                { "智能识别","1"},
                { "匹配识别","2"},
            };

            Set(cb, dict, 0);
        }
        internal static void SetAnchors(this ComboBox cb)
        {
            var dict = new Dictionary<string, string>
            {
                { "-","0"},
                { "匹配测试文本的开始","1"},
                { "匹配测试文本的结束","2"},
                { "匹配测试文本的开始和结束","3"},
            };

            Set(cb, dict, 0);
        }
        internal static void SetTranslationTiers(this ComboBox cb)
        {
            var dict = new Dictionary<string, string>
            {
                { "-","0"},

                { "标准版[免费]（每秒翻译1个）","1"},
                { "高级版（每秒翻译10个）","2"},
                { "尊享版（每秒翻译100个）","3"},
            };

            Set(cb, dict, 0);
        }

        internal static void SetUrlCases(this ComboBox cb)
        {
            var dict = new Dictionary<string, string>
            {
                { "网址不区分大小写","0"},
                { "网址区分大小写","1"},
            };

            Set(cb, dict, 0);
        }
        internal static void SetChineseConversions(this ComboBox cb)
        {
            var dict = new Dictionary<string, string>
            {
                { "默认(不改动)","0"},
                { "首页简体转繁体","1"},
                { "整站简体转繁体","2"},
                { "首页繁体转简体","3"},
                { "整站繁体转简体","4"},
            };

            Set(cb, dict, 0);
        }
        internal static void SetImageOptions(this ComboBox cb)
        {
            var dict = new Dictionary<string, string>
            {
                { "默认下载","0"},
                { "首页图片不下载","1"},
                { "内页图片不下载","2"},
                { "整站图片不下载","3"},
            };

            Set(cb, dict, 0);
        }
        /// <summary>
        /// Builds 24 entries whose values share one scale on which 1000 is one second: "0" for no
        /// limit, then per-second limits, then whole-second gaps.
        /// </summary>
        internal static void SetReqNum(this ComboBox cb)
        {
            var dict = new Dictionary<string, string>
            {
                { "默认不限制","0"},
            };

            // Each value is 1000 divided by the requests per second, rounded up: 3 gives 333.3 and
            // is stored as 334, 9 gives 112, 30 gives 34.
            foreach (var x in new Dictionary<int, int>
            {
                { 1 , 1000 },
                { 2 ,500 },
                { 3 ,334 },
                { 4 ,250 },
                { 5 ,200 },
                { 6 ,167 },
                { 7 ,143 },
                { 8 ,125 },
                { 9 ,112 },
                { 10,100 },
                { 20,50 },
                { 30,34 },
            })
            {
                dict.Add(string.Format("每秒限制请求{0}次", x.Key), x.Value.ToString());
            }

            foreach (var x in new int[]
            {
                2 ,
                3 ,
                4 ,
                5 ,
                6 ,
                7 ,
                8 ,
                9 ,
                10,
                20,
                30,
            })
            {
                // Seconds between requests times 1000, e.g. 5 becomes "5000"; these labels differ
                // from the per-second ones, so no key repeats.
                dict.Add(string.Format("{0}秒请求一次", x), (x * 1000).ToString());
            }



            Set(cb, dict, 0);
        }
        internal static void SetProxy(this ComboBox cb)
        {
            var dict = new Dictionary<string, string>
            {
                { "不使用代理","0"},
                { "HTTP代理","1"},
            };
            Set(cb, dict, 0);
        }

        internal static void SetUnsavedLinks(this ComboBox cb)
        {
            var dict = new Dictionary<string, string>
            {
                { "填充【javascript:;】","0"},
                { "填充【/】","1"},
                { "与原站一致(链接不变)","2"},
            };
            Set(cb, dict, 0);
        }

        internal static void SetBatchModes(this ComboBox cb)
        {
            // The BatchTexts strings serve as both label and value, so the selected value is the
            // mode text itself.
            var dict = new Dictionary<string, string>
            {
                { BatchTexts.ByUrlPath,BatchTexts.ByUrlPath},
                { BatchTexts.AllInRoot,BatchTexts.AllInRoot},
                { BatchTexts.DirPerUrl,BatchTexts.DirPerUrl},
            };
            Set(cb, dict, 0);
        }
        internal static void SetStartTypes(this ComboBox cb)
        {
            var dict = new Dictionary<string, string>
            {
                { Same,Same},
                { "保存到static目录", "保存到static目录" },
            };
            // As in SetCrawlScopes, the second entry is selected by default.
            Set(cb, dict, 1);
        }
        internal static void SetEncoding(this ComboBox cb)
        {
            // Same comes first and is the default; the other entries are encoding names passed
            // through unchanged as values.
            var dict = new Dictionary<string, string>
            {
                { Same,Same},
                { "utf-8","utf-8"},
                { "gb2312","gb2312"},
                { "gbk","gbk"},
            };
            Set(cb, dict, 0);
        }
        /// <summary>
        /// Labels and values are the same ten number strings.
        /// </summary>
        internal static void SetTimeouts(this ComboBox cb)
        {
            var dict = new Dictionary<string, string>
            {
                { "5","5"},
                { "10","10"},
                { "20","20"},
                { "30","30"},
                { "60","60"},
                { "90","90"},
                { "120","120"},
                { "180","180"},
                { "300","300"},
                { "600","600"},
            };
            // AppConfig.DefaultTimeout is the default timeout, selected by its value among these ten entries.
            Set(cb, dict, AppConfig.DefaultTimeout);
        }
    }
}

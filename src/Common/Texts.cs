/*
 * Holds the program's fixed texts as constants grouped by where they are used: messages and tips,
 * relative file names, regular-expression fragments, and format strings with {0}-style slots for
 * string.Format. A few members are computed instead. MachineCode asks the licence checker on each
 * read. HomePage reads AppPaths.Server and GetSaveDirPath reads AppFlags.SaveDir at each call, so
 * they follow later changes.
 */
namespace Tool.Common
{
    // The program's string tables, holding the texts their callers show or use.

    internal static class MessageTexts2
    {
        internal const string AppTitle = "网站下载器";
        internal const string Loading = "加载中……";
        internal const string InvalidUrl = "无效网址";
        internal const string TxtExt = ".txt";
        internal const string InputFilePrefix = "input_";
        internal const string DatExt = ".dat";
        internal const string CleanMenuTip = "删除临时文件和缓存的表单数据（Ctrl+D）";
        internal const string OptionsMenuTip = "下载、链接、代码、翻译和代理等选项（Ctrl+F）";
        internal const string OneUrlPerLine = "每行一个网址";
        /// <summary>
        /// Several entries in one box are joined by |, as in SearchTipText's example .jpg|.css.
        /// </summary>
        internal const string SeparateWithBar = "多个用|分隔";
        internal const string EnterMatchRule = "请填写匹配规则";
        internal const string LinkRegexTip = "匹配链接的正则表达式，第一个分组为链接";
        internal const string RemoveCommentsTip = "删除网页中的<!-- -->注释";
        /// <summary>
        /// Matches one whole tag with its attributes, e.g. &lt;a href=x&gt;, up to the first
        /// closing angle bracket.
        /// </summary>
        internal const string TagPattern = "<[^>]+>";
        /// <summary>
        /// Composed at compile time from InvalidUrl and TxtExt, giving the relative path
        /// temp/无效网址.txt.
        /// </summary>
        internal const string InvalidUrlFile = "temp/" + InvalidUrl + TxtExt;
        internal const string ImportFailedFile = "temp/导入失败网址.txt";
        internal const string LogFile = "log.txt";
        internal const string CookieFile = "temp/cookie.txt";
        internal const string SearchTipText = "要查找的链接包含的文字，多个用|分隔，例如 .jpg|.css";
        internal const string ReadingFileList = "正在读取文件列表……";
        /// <summary>
        /// {0} is filled with the number of files found.
        /// </summary>
        internal const string FilesFound = "找到{0}个文件";
        /// <summary>
        /// The three slots are filled in order, e.g. 3, 10 and a.html give 正在查找（3/10）：a.html.
        /// </summary>
        internal const string SearchingFile = "正在查找（{0}/{1}）：{2}";
        internal const string ExtractLinks = "提取链接";
        /// <summary>
        /// Joins a folder and a name, e.g. out and 1 give out/1.txt; FirstResultFile is the same
        /// ending for the first result.
        /// </summary>
        internal const string ResultFileFormat = "{0}/{1}.txt";
        internal const string LinksFoundAndSaved = "共找到{0}个链接，已保存到：{1}";
        internal const string FirstResultFile = "/1.txt";
        internal const string StartSearch = "开始搜索";
        internal const string Searching = "查找中……";
        internal const string ChooseFileType = "请至少选择一种文件类型";
        internal const string FolderMissing = "文件夹不存在";
        internal const string EnterLinkWords = "请输入链接包含的文字";
        internal const string ChooseCharKind = "请选择一种字符";
        internal const string ChooseOrEnterChars = "请至少选择一种字符或填写其他字符";
        internal const string CharsLabel = "字符：";
        internal const string MatchPrefix = "匹配";
        internal const string MatchWord = "匹配";
        internal const string And = "及";
        /// <summary>
        /// Filled with a description such as 0-9, giving 除0-9以外的任意字符.
        /// </summary>
        internal const string AnyCharExcept = "除{0}以外的任意字符";
        internal const string AnyCharOf = "{0}中的任意字符";
        internal const string NotFormat = "非{0}";
        /// <summary>
        /// With a class body such as 0-9 this yields [^0-9], one character outside the set;
        /// CharClassFormat yields [0-9].
        /// </summary>
        internal const string NegatedClassFormat = "[^{0}]";
        internal const string CharClassFormat = "[{0}]";
    }

    internal static class MessageTexts
    {
        /// <summary>This machine's code, shown for registration.</summary>
        internal static string MachineCode => Handler.LicenseChecker.MachineCode();

        /// <summary>The save folder of the job that ran last.</summary>
        internal static string GetSaveDirPath() => AppFlags.SaveDir;
    }

    internal static class SaveMessages
    {
        internal const string Next = "下一步";
        internal const string EnterUrl = "请输入网址";
        internal const string UrlNeedsScheme = "网址须以http://或https://开头";
        internal const string UrlMalformed = "网址格式不正确";
        internal const string ChooseSaveDir = "请选择保存地址";
        internal const string SaveDirNotCreated = "保存地址无法创建";
        internal const string DownloadUnfinished = "下载未完成";
        internal const string Saved = "保存成功";
        internal const string SaveFailed = "保存失败";
        internal const string CustomUserAgent = "自定义UserAgent";
        internal const string NoLimit = "不限";
        internal const string NoSizeLimit = "不限";
        internal const string NoMinimum = "0";
        internal const string ChangeAfterRegistering = "注册后可修改";
    }

    internal static class ResourceMessages
    {
        internal const string BusySwitching = "正在下载，请稍后再切换";
        internal const string BusyExit = "正在下载，确定退出吗？";
        internal const string Notice = "提示";
        internal const string Minimised = "程序已最小化";
        internal const string TrayHint = "双击托盘图标打开主面板";
        internal const string NewVersion = "发现新版本";
        internal const string ZeroBytes = "0B";
        internal const string TotalFormat = "下载合计：{0}";
        internal const string SpeedFormat = "下载速度：{0}K/s";
        internal const string NoSpeed = "下载速度：-";
        internal const string NotARegex = "不是正确的正则表达式";
        internal const string NotARegexMessage = "不是正确的正则表达式";
        /// <summary>
        /// The lazy [\s\S]*? spans line breaks and stops at the nearest closing tag, so two script
        /// blocks are matched separately instead of as one span.
        /// </summary>
        internal const string ScriptPattern = @"<script[^>]*>[\s\S]*?</script>";
        /// <summary>
        /// A link tag has no closing tag, so only the opening tag with its attributes is matched.
        /// </summary>
        internal const string LinkTagPattern = @"<link[^>]*>";
        internal const string StylePattern = @"<style[^>]*>[\s\S]*?</style>";
        /// <summary>
        /// {0} takes a date and time, formatted inside the slot as year-month-day hour:minute.
        /// </summary>
        internal const string Unregistered = "未注册（{0:yyyy-MM-dd HH:mm}）";
        /// <summary>
        /// Points at MessageTexts2.ImportFailedFile, so both classes name the same file.
        /// </summary>
        internal const string ImportFailedFile = MessageTexts2.ImportFailedFile;
        internal const string InvalidUrlsListed = "文件中有无效网址，已列出";
        internal const string InvalidUrlsInFile = "文件中有无效网址";
    }

    internal static class AppConfig
    {
        internal const string StateFileKey = "Dw8#kQ2z";
        internal const string StateFile = "state.dat";
        internal const string UrlExample = "输入网址，例如 http://www.example.com/";
        internal const string OneUrlPerLine = "每行一个网址";
        internal const string FreeVersionLimit = "（免费版有数量限制）";
        internal const string ImportFromFile = "可从文本文件导入";
        internal const string DepthTip = "从起始网址算起，最多跟随几层链接";
        internal const string FreeDepthTip = "免费版深度固定，注册后可修改";
        internal const string PageNumberTip = "最多下载多少个页面";
        internal const string FreePageNumberTip = "免费版页面数固定，注册后可修改";
        internal const string CookieTip = "需要登录的网站，填写登录后的Cookie";
        internal const string UserAgentTip = "请求时使用的浏览器标识";
        internal const string EncodingTip = "保存的网页改成此编码";
        internal const string Submitting = "正在提交……";
        internal const string BuyPage = "buy.html";
        /// <summary>The default timeout in seconds, one of the timeout choices.</summary>
        internal const string DefaultTimeout = "30";
    }

    internal static class LabelTexts
    {
        /// <summary>
        /// {0} is filled with a count of lines.
        /// </summary>
        internal const string LineCount = "共{0}行";
        internal const string Result = "结果";
        internal const string StepCopyCode = "第一步：复制机器码";
        internal const string StepSendCode = "第二步：把机器码发给客服";
        internal const string ContactService = "联系客服";
        internal const string StepGetCode = "第三步：登录会员中心获取注册码";
        internal const string MemberCentre = "会员中心";
        internal const string StepRegister = "第四步：输入注册码并注册";
        internal const string EnterCode = "输入注册码";
        /// <summary>
        /// Regex tokens; with default options the dot matches any character except a newline.
        /// </summary>
        internal const string AnyChar = ".";
        internal const string WordChar = @"\w";
        internal const string NonWordChar = @"\W";
        internal const string SpaceChar = @"\s";
        internal const string NonSpaceChar = @"\S";
        internal const string DigitChar = @"\d";
        internal const string NonDigitChar = @"\D";
        /// <summary>
        /// Bare range bodies without brackets; placed in CharClassFormat they give, for example,
        /// [a-z].
        /// </summary>
        internal const string LowerRange = "a-z";
        internal const string UpperRange = "A-Z";
        internal const string DigitRange = "0-9";
        internal const string ChineseRange = @"\u4e00-\u9fa5";
    }

    internal static class ConfigTexts
    {
        internal const string StartDownload = "开始下载";
        internal const string StopDownload = "停止下载";
        internal const string SameAsSite = "与原站一致";
        /// <summary>Depth and page count of the free version.</summary>
        internal const string Nk = "3|100";
        /// <summary>
        /// CrawlRunner.Finish splits this on '|', shows the first part as the title, and shows the
        /// second part followed by the job's save folder as the text.
        /// </summary>
        internal const string DownloadDone = "下载完成|保存地址：";
    }

    internal static class FieldTexts
    {
        internal const string CrawlScopeTip = "网页保存到根目录，或与原站路径一致";
        internal const string StartTypeTip = "与原站一致：文件按原站路径保存;保存到static目录：CSS、JS和图片保存到static目录";
        internal const string OutSiteCheckedTip = "勾选：站外链接保持原样";
        internal const string OutSiteUncheckedTip = "不勾选：站外链接填充为javascript:;";
        internal const string DownFileTip = "下载页面中链接指向的压缩包、文档等附件";
        internal const string TimeoutTip = "一个请求最多等待的秒数";
    }

    internal static class BatchTexts
    {
        internal const string ByUrlPath = "按网址路径保存";
        internal const string AllInRoot = "全部保存到根目录";
        internal const string DirPerUrl = "每个网址一个目录";
    }

    internal static class BatTexts
    {
        /// <summary>
        /// Three '|'-separated parts, each a BatchTexts mode name followed by its explanation after
        /// the colon.
        /// </summary>
        internal const string BatchModeTip = "按网址路径保存：与原站路径一致|全部保存到根目录：页面都保存在保存地址下|每个网址一个目录：每个页面和它的文件各占一个目录";
        internal const string TempDir = "temp";
        internal const string OneFileUrlPerLine = "每行一个文件网址";
    }

    internal static class ArgTexts
    {
        internal const string PageByPage = "，逐个网页下载";
        internal const string SiteBySite = "，逐个网站下载";
        internal const string IndexPage = "index.html";

        /// <summary>The vendor's home page, from the setting Server.</summary>
        internal static string HomePage => AppPaths.Server;
    }

    internal static class FileDialogTexts
    {
        internal const string ChooseFile = "选择文件";
        /// <summary>
        /// Pairs of display name and pattern joined by |, as Windows Forms file dialogs expect:
        /// text files first, then all files.
        /// </summary>
        internal const string TextFilter = "文本文件|*.txt|所有文件|*.*";
        internal const string DefaultsRestored = "已恢复默认值";
    }

    internal static class DefaultTexts
    {
        /// <summary>
        /// 24-hour clock, e.g. 14:05:09.
        /// </summary>
        internal const string TimeFormat = "HH:mm:ss";
        /// <summary>
        /// Points at ConfigTexts.SameAsSite so both read one value.
        /// </summary>
        internal const string SameAsSite = ConfigTexts.SameAsSite;
    }

    /// <summary>
    /// Logger.Log writes one of these tags after the timestamp and before the exception text.
    /// </summary>
    internal static class LogTags
    {
        internal const string LoadFailed = "启动加载失败";
        internal const string Pg = "授权已停用";
        internal const string Gc = "授权校验失败";
        internal const string DownloadError = "下载出错";
    }

    internal static class DirectoryConfig
    {
        /// <summary>
        /// Ends in a slash because SettingsDataAccess appends it to AppPaths.DataDir and then adds
        /// a type name and .json, e.g. data/AppSettings.json.
        /// </summary>
        internal const string DataFolder = "data/";
    }

    internal static class FileKind
    {
        internal const string Html = ".html";
    }

    internal static class FileExtensions
    {
        internal const string Js = ".js";
        internal const string Css = ".css";
    }
}

namespace Tool.Common
{
    // The program's string tables, holding the texts their callers show or use.

    internal static class MessageTexts2
    {
        internal const string Lt = "网站下载器";
        internal const string Sv = "加载中……";
        internal const string Qg = "无效网址";
        internal const string Uk = ".txt";
        internal const string Ow = "input_";
        internal const string Io = ".dat";
        internal const string Rx = "删除临时文件和缓存的表单数据（Ctrl+D）";
        internal const string Cb = "下载、链接、代码、翻译和代理等选项（Ctrl+F）";
        internal const string Zt = "每行一个网址";
        internal const string Zy = "多个用|分隔";
        internal const string Lb = "请填写匹配规则";
        internal const string Vo = "匹配链接的正则表达式，第一个分组为链接";
        internal const string Ut = "删除网页中的<!-- -->注释";
        internal const string Km = "<[^>]+>";
        internal const string Bm = "temp/" + Qg + Uk;
        internal const string Na = "temp/导入失败网址.txt";
        internal const string Yz = "log.txt";
        internal const string Vv = "temp/cookie.txt";
        internal const string SearchTipText = "要查找的链接包含的文字，多个用|分隔，例如 .jpg|.css";
        internal const string Gz = "正在读取文件列表……";
        internal const string Mr = "找到{0}个文件";
        internal const string Rt = "正在查找（{0}/{1}）：{2}";
        internal const string Js = "提取链接";
        internal const string Fr = "{0}/{1}.txt";
        internal const string Xv = "共找到{0}个链接，已保存到：{1}";
        internal const string Qw = "/1.txt";
        internal const string Kt = "开始搜索";
        internal const string Ce = "查找中……";
        internal const string Gn = "请至少选择一种文件类型";
        internal const string Vb = "文件夹不存在";
        internal const string Zr = "请输入链接包含的文字";
        internal const string Xy = "请选择一种字符";
        internal const string Bp = "请至少选择一种字符或填写其他字符";
        internal const string Di = "字符：";
        internal const string Tk = "匹配";
        internal const string Nt = "匹配";
        internal const string Fj = "及";
        internal const string Qd = "除{0}以外的任意字符";
        internal const string Tr = "{0}中的任意字符";
        internal const string Sp = "非{0}";
        internal const string Hj = "[^{0}]";
        internal const string Vj = "[{0}]";
    }

    internal static class MessageTexts
    {
        /// <summary>This machine's code, shown for registration.</summary>
        internal static string Dei => Handler.LicenseChecker.MachineCode();

        /// <summary>The save folder of the job that ran last.</summary>
        internal static string GetSaveDirPath() => AppFlags.SaveDir;
    }

    internal static class SaveMessages
    {
        internal const string Wl = "下一步";
        internal const string Qv = "请输入网址";
        internal const string Mh = "网址须以http://或https://开头";
        internal const string Tu = "网址格式不正确";
        internal const string Is = "请选择保存地址";
        internal const string Ph = "保存地址无法创建";
        internal const string Ep = "下载未完成";
        internal const string Tx = "保存成功";
        internal const string Sf = "保存失败";
        internal const string Ao = "自定义UserAgent";
        internal const string Aw = "不限";
        internal const string Jc = "不限";
        internal const string Ql = "0";
        internal const string Tg = "注册后可修改";
    }

    internal static class ResourceMessages
    {
        internal const string Vq = "正在下载，请稍后再切换";
        internal const string Vy = "正在下载，确定退出吗？";
        internal const string Cn = "提示";
        internal const string Bj = "程序已最小化";
        internal const string Lz = "双击托盘图标打开主面板";
        internal const string Hz = "发现新版本";
        internal const string Go = "0B";
        internal const string Um = "下载合计：{0}";
        internal const string Mt = "下载速度：{0}K/s";
        internal const string Bv = "下载速度：-";
        internal const string Ts = "不是正确的正则表达式";
        internal const string Jn = "不是正确的正则表达式";
        internal const string Ea = @"<script[^>]*>[\s\S]*?</script>";
        internal const string Qu = @"<link[^>]*>";
        internal const string Qz = @"<style[^>]*>[\s\S]*?</style>";
        internal const string Fa = "未注册（{0:yyyy-MM-dd HH:mm}）";
        internal const string Ui = MessageTexts2.Na;
        internal const string Fv = "文件中有无效网址，已列出";
        internal const string Fl = "文件中有无效网址";
    }

    internal static class AppConfig
    {
        internal const string Ru = "Dw8#kQ2z";
        internal const string To = "state.dat";
        internal const string Db = "输入网址，例如 http://www.example.com/";
        internal const string Nw = "每行一个网址";
        internal const string Il = "（免费版有数量限制）";
        internal const string Ea = "可从文本文件导入";
        internal const string Ir = "从起始网址算起，最多跟随几层链接";
        internal const string Vc = "免费版深度固定，注册后可修改";
        internal const string Ms = "最多下载多少个页面";
        internal const string Nm = "免费版页面数固定，注册后可修改";
        internal const string Gl = "需要登录的网站，填写登录后的Cookie";
        internal const string Jm = "请求时使用的浏览器标识";
        internal const string Ik = "保存的网页改成此编码";
        internal const string Jo = "正在提交……";
        internal const string Fc = "buy.html";
        /// <summary>The default timeout in seconds, one of the timeout choices.</summary>
        internal const string Xr = "30";
    }

    internal static class LabelTexts
    {
        internal const string Sb = "共{0}行";
        internal const string Mf = "结果";
        internal const string Az = "第一步：复制机器码";
        internal const string Nv = "第二步：把机器码发给客服";
        internal const string Cy = "联系客服";
        internal const string Jb = "第三步：登录会员中心获取注册码";
        internal const string Ca = "会员中心";
        internal const string Tx = "第四步：输入注册码并注册";
        internal const string Kt = "输入注册码";
        internal const string Nl = ".";
        internal const string Rl = @"\w";
        internal const string Rr = @"\W";
        internal const string Tt = @"\s";
        internal const string Qc = @"\S";
        internal const string Bt = @"\d";
        internal const string Rs = @"\D";
        internal const string Hv = "a-z";
        internal const string Dd = "A-Z";
        internal const string Ct = "0-9";
        internal const string Te = @"\u4e00-\u9fa5";
    }

    internal static class ConfigTexts
    {
        internal const string Hv = "开始下载";
        internal const string Qv = "停止下载";
        internal const string Si = "与原站一致";
        /// <summary>Depth and page count of the free version.</summary>
        internal const string Nk = "3|100";
        internal const string Wp = "下载完成|保存地址：";
    }

    internal static class FieldTexts
    {
        internal const string Lw = "网页保存到根目录，或与原站路径一致";
        internal const string Or = "与原站一致：文件按原站路径保存;保存到static目录：CSS、JS和图片保存到static目录";
        internal const string Up = "勾选：站外链接保持原样";
        internal const string Lx = "不勾选：站外链接填充为javascript:;";
        internal const string Ha = "下载页面中链接指向的压缩包、文档等附件";
        internal const string Bm = "一个请求最多等待的秒数";
    }

    internal static class BatchTexts
    {
        internal const string Bat0 = "按网址路径保存";
        internal const string Bat1 = "全部保存到根目录";
        internal const string Bat2 = "每个网址一个目录";
    }

    internal static class BatTexts
    {
        internal const string Eh = "按网址路径保存：与原站路径一致|全部保存到根目录：页面都保存在保存地址下|每个网址一个目录：每个页面和它的文件各占一个目录";
        internal const string Ft = "temp";
        internal const string Pp = "每行一个文件网址";
    }

    internal static class ArgTexts
    {
        internal const string He = "，逐个网页下载";
        internal const string Ar = "，逐个网站下载";
        internal const string So = "index.html";

        /// <summary>The vendor's home page, from the setting Server.</summary>
        internal static string Tn => AppPaths.Server;
    }

    internal static class FileDialogTexts
    {
        internal const string Nb = "选择文件";
        internal const string Xn = "文本文件|*.txt|所有文件|*.*";
        internal const string Jc = "已恢复默认值";
    }

    internal static class DefaultTexts
    {
        internal const string Ut = "HH:mm:ss";
        internal const string Xy = ConfigTexts.Si;
    }

    internal static class LogTags
    {
        internal const string Vg = "启动加载失败";
        internal const string Pg = "授权已停用";
        internal const string Gc = "授权校验失败";
        internal const string Wb = "下载出错";
    }

    internal static class DirectoryConfig
    {
        internal const string Dr = "data/";
    }

    internal static class FileKind
    {
        internal const string Uk = ".html";
    }

    internal static class FileExtensions
    {
        internal const string Nq = ".js";
        internal const string Uy = ".css";
    }
}

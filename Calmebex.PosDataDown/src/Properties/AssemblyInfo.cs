using System.Runtime.CompilerServices;

// DownLoadDataHelper 是 internal 类，由 006 的数据下载窗体 AcsyPosDataForm（Pos_Touch）取各表的同步字段。
[assembly: InternalsVisibleTo("Pos_Touch")]
[assembly: InternalsVisibleTo("Bll.Tests")]

using System.Runtime.CompilerServices;

// 测试项目驱动界面时调用内部成员
[assembly: InternalsVisibleTo("Ui.Tests")]
[assembly: InternalsVisibleTo("Sell.Tests")]
[assembly: InternalsVisibleTo("Checkout.Tests")]
[assembly: InternalsVisibleTo("Cash.Tests")]
[assembly: InternalsVisibleTo("Members.Tests")]
[assembly: InternalsVisibleTo("Promo.Tests")]
[assembly: InternalsVisibleTo("Stock.Tests")]
[assembly: InternalsVisibleTo("Admin.Tests")]

// Script/Settings.cs 引用的命名空间：它们的类型属于本框架片段之外的部分，Settings 没有用到其中的类型。
namespace Galbenia.Data.Configuration { }

namespace Galbenia.Utility { }

namespace Galbenia.Web.Script.Serialization { }

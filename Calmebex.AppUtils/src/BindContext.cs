using System;
using System.Collections.Generic;

namespace Calmebex.AppUtils
{
    /// <summary>
    /// Groups the target object, the binders for its members and the source that supplies a value
    /// for each member name.
    /// </summary>
    internal class BindContext
    {
        /// <summary>
        /// 模型
        /// </summary>
        public Object Model { get; set; }

        /// <summary>
        /// 据绑据器的集合
        /// </summary>
        public List<IMemberBinder> Binders { get; set; }

        /// <summary>
        /// PropertyName,Value值的提供者
        /// </summary>
        public IValueProvider ValueProvider { get; set; }

    }
}

/*
 * Turns client query data into a target type with the given JavaScriptSerializer, then validates
 * the result and names the parameter in any error. Conversion to a plain IDictionary<string,
 * object> skips validation; for any other type, the method throws when ValidationManager reports
 * problems.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Validation;

namespace Galbenia.Web.Script
{
    /// <summary>
    /// 将客户端传入的查询参数转换为目标类型，并进行验证
    /// </summary>
    internal class ParamsConverter : IObjectConverter
    {
        private JavaScriptSerializer serializer;
        private string parameterName;

        internal ParamsConverter(JavaScriptSerializer serializer, string parameterName)
        {
            this.serializer = serializer;
            this.parameterName = parameterName;
        }

        public object ConvertObjectToType(object o, Type type)
        {
            object result = Galbenia.Web.Ajax.Serialization.ObjectConverter.ConvertObjectToType(o, type, serializer);
            if (type != typeof(IDictionary<string, object>))
            {
                ValidationResults results = new ValidationResults();
                ValidationManager.Validate(type, result, parameterName, results);
                if (!results.IsValid)
                {
                    // The message holds the parameter name followed by the text of the validation
                    // results.
                    throw new Exception(string.Format("查询参数“{0}”验证失败：\n{1}", parameterName, results.ToString()));
                }
            }

            return result;
        }
    }
}

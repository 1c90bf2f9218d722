/*
 * Defines a configuration element with five attributes, assembly, enableDebugJs, webUnit, css and
 * defaultSkinName, each backed by a static ConfigurationProperty. The public properties read and
 * write the element's values by indexing the base class with those property objects. The
 * Properties override gives the runtime a collection built once from the same objects. Static
 * fields initialize in textual order, so each field must come after the fields it reads.
 */
using System.Configuration;

namespace Galbenia.Web.Configuration
{
	public sealed class Pages : ConfigurationElement
	{
		/// <summary>
		/// Reads the five static property fields, and only sees them set because _properties is
		/// initialized after them.
		/// </summary>
		static ConfigurationPropertyCollection BuildProperties()
		{
			return new ConfigurationPropertyCollection
			{
				_propAssembly,
                _propEnableDebugJs,
                _propWebUnit,
				_propCss,
				_propDefaultSkinName
			};
		}

		protected override ConfigurationPropertyCollection Properties
		{
			get
			{
				return _properties;
			}
		}

		[StringValidator(MinLength = 1)]
		[ConfigurationProperty("assembly", IsRequired = true, IsKey = true, DefaultValue = "")]
		public string Assembly
		{
			get
			{
				return (string)base[_propAssembly];
			}

			set
			{
				base[_propAssembly] = value;
			}
		}

		[ConfigurationProperty("enableDebugJs", DefaultValue = false)]
		public bool EnableDebugJs
		{
			get
			{
				return (bool)base[_propEnableDebugJs];
			}

			set
			{
				base[_propEnableDebugJs] = value;
			}
		}

        [ConfigurationProperty("webUnit", DefaultValue = false)]
        public bool WebUnit
        {
            get
            {
                return (bool)base[_propWebUnit];
            }

            set
            {
                base[_propWebUnit] = value;
            }
        }

		[ConfigurationProperty("css", DefaultValue = null)]
		public string Css
		{
			get
			{
				return (string)base[_propCss];
			}

			set
			{
				base[_propCss] = value;
			}
		}

		[ConfigurationProperty("defaultSkinName", DefaultValue = null)]
		public string DefaultSkinName
		{
			get
			{
				return (string)base[_propDefaultSkinName];
			}

			set
			{
				base[_propDefaultSkinName] = value;
			}
		}

		/// <summary>
		/// Shared by _propAssembly below, and declared before it so they are not null when it is
		/// built.
		/// </summary>
		static System.ComponentModel.TypeConverter _whiteSpaceTrimStringConverter = new WhiteSpaceTrimStringConverter();
		static ConfigurationValidatorBase _nonEmptyStringValidator = new StringValidator(1);

		/// <summary>
		/// The converter trims the raw value before the validator requires at least one character,
		/// so an assembly of "  " becomes empty and is rejected.
		/// </summary>
		static readonly ConfigurationProperty _propAssembly = new ConfigurationProperty("assembly", typeof(string), 
			null, _whiteSpaceTrimStringConverter, _nonEmptyStringValidator, ConfigurationPropertyOptions.IsKey);
		static readonly ConfigurationProperty _propEnableDebugJs = new ConfigurationProperty("enableDebugJs", typeof(bool), 
			false, ConfigurationPropertyOptions.None);
        static readonly ConfigurationProperty _propWebUnit = new ConfigurationProperty("webUnit", typeof(bool), false, ConfigurationPropertyOptions.None);
		static readonly ConfigurationProperty _propCss = new ConfigurationProperty("css", typeof(string), null);
		static readonly ConfigurationProperty _propDefaultSkinName = new ConfigurationProperty("defaultSkinName", typeof(string), null);
		static ConfigurationPropertyCollection _properties = BuildProperties();
    }
}

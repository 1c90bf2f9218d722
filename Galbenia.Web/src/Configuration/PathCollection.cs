/*
 * Holds PathInfo configuration elements keyed by their Name, and creates new PathInfo entries when
 * the configuration system reads the collection; the overridden Properties returns one shared,
 * empty property collection.
 */
using System.Configuration;

namespace Galbenia.Web.Configuration
{
    /// <summary>
    /// 路径配置集合
    /// </summary>
    public class PathCollection : ConfigurationElementCollection
    {
        private static readonly ConfigurationPropertyCollection _properties = new ConfigurationPropertyCollection();

        protected override ConfigurationPropertyCollection Properties
        {
            get { return _properties; }
        }

        public PathInfo this[int index]
        {
            get
            {
                return (PathInfo)BaseGet(index);
            }
            set
            {
                // Any element already at that position is removed first, so assignment replaces it
                // in place instead of shifting it along.
                if (BaseGet(index) != null)
                {
                    BaseRemoveAt(index);
                }
                BaseAdd(index, value);
            }
        }

        public void Add(PathInfo subPath)
        {
            BaseAdd(subPath);
        }

        public void Remove(PathInfo subPath)
        {
            // Removal goes by Name key, so it removes whichever stored element carries the same
            // Name as subPath.
            BaseRemove(GetElementKey(subPath));
        }

        public void Clear()
        {
            BaseClear();
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new PathInfo();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((PathInfo)element).Name;
        }
    }
}

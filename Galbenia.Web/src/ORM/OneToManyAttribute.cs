/*
 * Field attribute that stores a required detail key and passes null to the FieldAttribute base
 * constructor; a null or empty key throws ArgumentNullException.
 */
using System;

namespace Galbenia.Web.ORM
{
	public sealed class OneToManyAttribute : FieldAttribute
	{
		string detailKey;

		public OneToManyAttribute(string detailKey) : base(null)
		{
			if(string.IsNullOrEmpty(detailKey)) throw new ArgumentNullException("detailKey");

			this.detailKey = detailKey;
		}

		public string DetailKey
		{
			get { return this.detailKey; }
		}
	}
}

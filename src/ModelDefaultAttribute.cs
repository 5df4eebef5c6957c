/*
 * Attribute holding a default value as text, attachable to properties and fields.
 */
using System;
namespace AppGenerator
{
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public class ModelDefaultAttribute : Attribute
	{
		readonly string value;

		public ModelDefaultAttribute(string value)
		{
			this.value = value;
		}

		public string Value => value;
	}
}

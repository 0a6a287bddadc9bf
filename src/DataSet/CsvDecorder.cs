/*
 * An attribute for classes that stores a target string, which is empty when none is given.
 */
using UnityEngine;
using System;

namespace DataSet
{
	[AttributeUsage(AttributeTargets.Class)]
	public class CsvPreDecoderEventAttribute : System.Attribute
	{
		public string target;
		public CsvPreDecoderEventAttribute()
		{
			this.target = string.Empty;
		}
		public CsvPreDecoderEventAttribute(string t)
		{
			this.target = t;
		}
	}
}

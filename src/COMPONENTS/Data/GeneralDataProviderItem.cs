/*
 * Holds one row as named, typed fields. Each Field subclass parses text into its own type, and
 * SetValue stores the result or records an error. GetFormattedValue turns values back into
 * invariant-culture text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace COMPONENTS.Data
{
	public class GeneralDataProviderItem
	{
		public Dictionary<string, Field> Fields = new Dictionary<string, Field>();
		public List<string> Key = new List<string>();
		/// <summary>
		/// Parse failures from SetValue collect here.
		/// </summary>
		public List<string> Errors = new List<string>();

		public Field this[string FieldName]
		{
			get { return Fields[FieldName]; }
		}

		protected void Add(Field Field, bool IsKey)
		{
			// A duplicate name throws. Key names keep their order of addition, which FindRecord
			// relies on.
			Fields.Add(Field.Name, Field);
			if (IsKey) Key.Add(Field.Name);
		}

		public void SetValue(string FieldName, string Text)
		{
			try
			{
				// Any exception is caught and recorded, including an unknown field name or null
				// text for a date or decimal field.
				Fields[FieldName].Value = Fields[FieldName].Parse(Text);
			}
			catch (Exception)
			{
				Errors.Add(FieldName + ": '" + Text + "' is not valid");
			}
		}
	}

	public class Field
	{
		public string Name;
		public object Value;

		public Field(string Name, object Value)
		{
			this.Name = Name;
			this.Value = Value;
		}

		public virtual object Parse(string Text)
		{
			return Text;
		}

		public object GetValue()
		{
			return Value;
		}

		public string GetFormattedValue()
		{
			return GetFormattedValue("");
		}

		public string GetFormattedValue(string Format)
		{
			IFormattable Formattable = Value as IFormattable;
			// Null prints as an empty string, and a double 150.5 prints as "150.5".
			return Formattable == null ? Convert.ToString(Value, CultureInfo.InvariantCulture) : Formattable.ToString(Format, CultureInfo.InvariantCulture);
		}
	}

	public class TextField : Field
	{
		public TextField(string Name, string Value) : base(Name, Value)
		{
		}
	}

	public class DateField : Field
	{
		public DateField(string Name, DateTime Value) : base(Name, Value)
		{
		}

		public override object Parse(string Text)
		{
			return DateTime.Parse(Text, CultureInfo.InvariantCulture);
		}
	}

	public class BooleanField : Field
	{
		public BooleanField(string Name, string Value) : base(Name, null)
		{
			this.Value = Parse(Value);
		}

		public override object Parse(string Text)
		{
			// "1" gives true. Other text must be accepted by bool.Parse, such as "False", or it
			// throws.
			return Text == "1" || bool.Parse(Text);
		}
	}

	public class DecimalField : Field
	{
		public DecimalField(string Name, double Value) : base(Name, Value)
		{
		}

		public override object Parse(string Text)
		{
			return double.Parse(Text, CultureInfo.InvariantCulture);
		}
	}
}

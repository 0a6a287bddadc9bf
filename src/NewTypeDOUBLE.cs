using System;
using UnityEngine;

[Serializable]
//==============================================================================
// 64-bit floating point wrapper (double)
//------------------------------------------------------------------------------
public class DOUBLE : System.IComparable {
		private double val;
		public DOUBLE() { val = 0; }
		/// <summary>
		/// Constructors store the value unrounded. The implicit conversions round to 1/RATE steps,
		/// so new DOUBLE(x) and a converted x can differ.
		/// </summary>
		public DOUBLE(double dat) {
			val = dat;
		}
		public DOUBLE(DOUBLE dat) {
			val = dat.val;
		}
		//----------------------
		// Operator overloads (both DOUBLE)
		//----------------------
		/// <summary>
		/// Addition
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		public static DOUBLE operator +( DOUBLE a, DOUBLE b )
		{
			// Arithmetic results are not rounded. Only conversions, ToString, Pow, GetHashCode and
			// the float/double cases of Equals and CompareTo round.
			return new DOUBLE(a.val + b.val);
		}
		/// <summary>
		/// Subtraction
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		public static DOUBLE operator -( DOUBLE a, DOUBLE b )
		{
			return new DOUBLE(a.val - b.val);
		}
		/// <summary>
		/// Multiplication
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		public static DOUBLE operator *( DOUBLE a, DOUBLE b )
		{
			return new DOUBLE(a.val * b.val);
		}
		/// <summary>
		/// Division
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		public static DOUBLE operator /( DOUBLE a, DOUBLE b)
		{          
			return new DOUBLE(a.val / b.val);
		}

		// Comparison operator overloads
		public static bool operator == (DOUBLE a, DOUBLE b)
		{
			bool result;
			if ((object)a == null || (object)b == null)
			{
				// Two nulls are equal, and one null is not.
				result = (object)a == (object)b;
			}
			else if (object.ReferenceEquals(a,b))
			{
				result = true;
			}
			else
			{
				result = a.val == b.val;
			}
			return result;
		}
		public static bool operator != (DOUBLE a, DOUBLE b)
		{
			return !(a == b);
		}
		public static bool operator > (DOUBLE a, DOUBLE b)
		{
			return a.val > b.val;
		}
		public static bool operator < (DOUBLE a, DOUBLE b)
		{
			return a.val < b.val;
		}
		public static bool operator >= (DOUBLE a, DOUBLE b)
		{
			return a.val >= b.val;
		}
		public static bool operator <= (DOUBLE a, DOUBLE b)
		{
			return a.val <= b.val;
		}

		//----------------------
		// Operator overloads (right side double)
		//----------------------
		/// <summary>
		/// Addition
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		public static DOUBLE operator +(DOUBLE a, double b)
		{
			return new DOUBLE(a.val + b);
		}
		/// <summary>
		/// Subtraction
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		public static DOUBLE operator -(DOUBLE a, double b)
		{
			return new DOUBLE(a.val - b);
		}
		/// <summary>
		/// Multiplication
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		public static DOUBLE operator *(DOUBLE a, double b)
		{
			return new DOUBLE(a.val * b);
		}
		/// <summary>
		/// Division
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		public static DOUBLE operator /(DOUBLE a, double b)
		{
			return new DOUBLE(a.val / b);
		}

		// Comparison operator overloads
		public static bool operator ==(DOUBLE a, double b)
		{
			bool result;
			// b is a boxed double, never null and never the same reference as a. The result is
			// a.val == b, or false when a is null.
			if ((object)a == null || (object)b == null)
			{
				result = false;
			}
			else if (object.ReferenceEquals(a,b))
			{
				result = true;
			}
			else
			{
				result = a.val == b;
			}
			return result;
		}
		public static bool operator !=(DOUBLE a, double b)
		{
			return !(a == b);
		}
		public static bool operator >(DOUBLE a, double b)
		{
			return a.val > b;
		}
		public static bool operator <(DOUBLE a, double b)
		{
			return a.val < b;
		}
		public static bool operator >=(DOUBLE a, double b)
		{
			return a.val >= b;
		}
		public static bool operator <=(DOUBLE a, double b)
		{
			return a.val <= b;
		}

		/// <summary>
		/// Compares the values for equality
		/// </summary>
		/// <param name="obj">Other value</param>
		/// <returns>true if equal</returns>
		public override bool Equals(System.Object obj)
		{
			bool result = false;
			bool error = false;
			if (obj == null)
			{
				error = true;
			}
			else
			{
				// Matches on the full type name. DOUBLE has no namespace, so its name is "DOUBLE".
				// float and double arguments are rounded to 1/RATE, but val is not. Integers
				// compare exactly.
				switch (obj.GetType().ToString())
				{
					case "System.Int16":// short
						short s = (short)obj;
						result = this.val == s;
						break;
					case "System.Int32":// int
						int i = (int)obj;
						result = this.val == i;
						break;
					case "System.Int64":// long
						long l = (long)obj;
						result = this.val == l;
						break;
					case "System.Single":// float
						float f = (Mathf.Round((float)obj * NTNewTypeDef.RATE) / NTNewTypeDef.RATE);
						result = this.val == f;
						break;
					case "System.Double":// double
						double d = (double)System.Math.Round((double)obj * NTNewTypeDef.RATE) / NTNewTypeDef.RATE;
						result = this.val == d;
						break;
					case "DOUBLE":
						DOUBLE ds = (DOUBLE)obj;
						result = this.val == ds.val;
						break;
					case "QuaternionS":
						result = true;
						break;
					default:
						error = true;
						break;
				}
			}
			// Null or an unlisted type throws instead of returning false.
			if (error) throw new System.ArgumentException("別の型とは比較できません。", "obj");
			return result;
		}
		/// <summary>
		/// Hash code.
		/// </summary>
		/// <returns>Hash code</returns>
		public override int GetHashCode()
		{
			// Values equal under Equals with another DOUBLE have equal val, and so the same hash.
			return (int)System.Math.Round(this.val * NTNewTypeDef.RATE);
		}

		/// <summary>
		/// Compares the values
		/// </summary>
		/// <param name="obj">Other value</param>
		/// <returns>Comparison result</returns>
		public int CompareTo(object obj)
		{
			int result = 0;
			bool error = false;
			if (obj == null)
			{
				error = true;
			}
			else
			{
				// Same cases as Equals but without "QuaternionS". Any other type throws.
				switch (obj.GetType().ToString())
				{
					case "System.Int16":// short
						short s = (short)obj;
						result = this.val.CompareTo(s);
						break;
					case "System.Int32":// int
						int i = (int)obj;
						result = this.val.CompareTo(i);
						break;
					case "System.Int64":// long
						long l = (long)obj;
						result = this.val.CompareTo(l);
						break;
					case "System.Single":// float
						float f = (Mathf.Round((float)obj * NTNewTypeDef.RATE) / NTNewTypeDef.RATE);
						result = this.val.CompareTo(f);
						break;
					case "System.Double":// double
						double d = (double)System.Math.Round((double)obj * NTNewTypeDef.RATE) / NTNewTypeDef.RATE;
						result = this.val.CompareTo(d);
						break;
					case "DOUBLE":
						DOUBLE ds = (DOUBLE)obj;
						result = this.val.CompareTo(ds.val);
						break;
					default:
						error = true;
						break;
				}
			}
			if (error) throw new System.ArgumentException("別の型とは比較できません。", "obj");
			return result;
		}

		// Increment / decrement operator overloads
		public static DOUBLE operator ++(DOUBLE dat)
		{
			// Returns a new instance. Other references to the old object keep the old value.
			return new DOUBLE( dat.val + 1 );
		}
		public static DOUBLE operator --(DOUBLE dat)
		{
			return new DOUBLE( dat.val - 1 );
		}

		/// <summary>
		/// Converts to a string.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return ( System.Math.Round( this.val * NTNewTypeDef.RATE ) / NTNewTypeDef.RATE ).ToString();
		}

		// Conversion operator overloads
		public static implicit operator DOUBLE(float dat)
		{
			return new DOUBLE( (double)System.Math.Round( (double)(dat * NTNewTypeDef.RATE) ) / NTNewTypeDef.RATE );
		}
		public static implicit operator DOUBLE(double dat)
		{
			return new DOUBLE( System.Math.Round( dat * NTNewTypeDef.RATE ) / NTNewTypeDef.RATE );
		}
		/// <summary>
		/// Rounds to 1/RATE, so the result can differ from the stored val.
		/// </summary>
		public static explicit operator double(DOUBLE dat)
		{	
			return System.Math.Round( dat.val * NTNewTypeDef.RATE ) / NTNewTypeDef.RATE;
		}
		/// <summary>
		/// Square root.
		/// </summary>
		/// <value>Square root</value>
		public double Sqrt
		{
			// Sqrt, Sign and Log work on the unrounded val. Pow rounds its result.
			get {return System.Math.Sqrt(this.val);}
		}
		/// <summary>
		/// Power.
		/// </summary>
		/// <param name="dat">Exponent</param>
		/// <returns>Power</returns>
		public double Pow(DOUBLE dat)
		{
			return System.Math.Round( System.Math.Pow(this.val, dat.val) * NTNewTypeDef.RATE ) / NTNewTypeDef.RATE;
		}
		public double Pow(double dat)
		{
			return System.Math.Round( System.Math.Pow(this.val, dat) * NTNewTypeDef.RATE ) / NTNewTypeDef.RATE;
		}
		/// <summary>
		/// Sign.
		/// </summary>
		/// <value>Sign</value>
		public double Sign
		{
			get {return System.Math.Sign(this.val);}
		}
		/// <summary>
		/// Natural logarithm.
		/// </summary>
		/// <value>Logarithm of val to base e</value>
		public double Log
		{
			get {return System.Math.Log(this.val);}
		}
}

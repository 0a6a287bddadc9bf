using System;
using UnityEngine;

[Serializable]
//==============================================================================
// 32-bit floating point wrapper (single)
//------------------------------------------------------------------------------
public class FLOAT : System.IComparable {
		/// <summary>
		/// Instances never change after construction: every operator returns a new FLOAT.
		/// Arithmetic keeps full float precision. Only the conversions, Pow, ToString, the hash and
		/// the float/double comparisons round to steps of 1/NTNewTypeDef.RATE.
		/// </summary>
		private float val;
		public FLOAT() { val = 0; }
		/// <summary>
		/// Stores the value unrounded, unlike the implicit conversion from float. With a RATE of
		/// 100, new FLOAT(1.2345f) keeps 1.2345, while FLOAT x = 1.2345f holds 1.23.
		/// </summary>
		public FLOAT(float dat) {
			val = dat;
		}
		/// <summary>
		/// Throws NullReferenceException when dat is null.
		/// </summary>
		public FLOAT(FLOAT dat) {
			val = dat.val;
		}
		//----------------------
		// Operator overloads (both FLOAT)
		//----------------------
		/// <summary>
		/// Addition
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		public static FLOAT operator +( FLOAT a, FLOAT b ) 
		{
			// A null operand here, or in any other arithmetic or ordering operator, throws
			// NullReferenceException.
			return new FLOAT(a.val + b.val);
		}
		/// <summary>
		/// Subtraction
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		public static FLOAT operator -( FLOAT a, FLOAT b )
		{
			return new FLOAT(a.val - b.val);
		}
		/// <summary>
		/// Multiplication
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		public static FLOAT operator *( FLOAT a, FLOAT b )
		{
			return new FLOAT(a.val * b.val);
		}
		/// <summary>
		/// Division
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		public static FLOAT operator /( FLOAT a, FLOAT b)
		{          
			return new FLOAT(a.val / b.val);
		}
 
		// Comparison operator overloads
		public static bool operator == (FLOAT a, FLOAT b)
		{
			bool result;
			// The casts to object stop this check from calling this operator again and recursing.
			// Two nulls are equal; a null and a non-null are not.
			if ((object)a == null || (object)b == null)
			{
				result = (object)a == (object)b;
			}
			else if (object.ReferenceEquals(a,b))
			{
				result = true;
			}
			else
			{
				// Compares the stored values exactly with no rounding, so two distinct instances
				// holding NaN are not equal.
				result = a.val == b.val;
			}
			return result;
		}
		public static bool operator != (FLOAT a, FLOAT b)
		{
			return !(a == b);
		}
		public static bool operator > (FLOAT a, FLOAT b)
		{
			return a.val > b.val;
		}
		public static bool operator < (FLOAT a, FLOAT b)
		{
			return a.val < b.val;
		}
		public static bool operator >= (FLOAT a, FLOAT b)
		{
			return a.val >= b.val;
		}
		public static bool operator <= (FLOAT a, FLOAT b)
		{
			return a.val <= b.val;
		}

		//----------------------
		// Operator overloads (right side float)
		//----------------------
		/// <summary>
		/// Addition
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		public static FLOAT operator +(FLOAT a, float b)
		{
			return new FLOAT(a.val + b);
		}
		/// <summary>
		/// Subtraction
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		public static FLOAT operator -(FLOAT a, float b)
		{
			return new FLOAT(a.val - b);
		}
		/// <summary>
		/// Multiplication
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		public static FLOAT operator *(FLOAT a, float b)
		{
			return new FLOAT(a.val * b);
		}
		/// <summary>
		/// Division
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns></returns>
		public static FLOAT operator /(FLOAT a, float b)
		{
			return new FLOAT(a.val / b);
		}

		// Comparison operator overloads
		public static bool operator ==(FLOAT a, float b)
		{
			bool result;
			// A null FLOAT compares unequal to every float.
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
		public static bool operator !=(FLOAT a, float b)
		{
			return !(a == b);
		}
		public static bool operator >(FLOAT a, float b)
		{
			return a.val > b;
		}
		public static bool operator <(FLOAT a, float b)
		{
			return a.val < b;
		}
		public static bool operator >=(FLOAT a, float b)
		{
			return a.val >= b;
		}
		public static bool operator <=(FLOAT a, float b)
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
				// Dispatches on the full type name, so "FLOAT" matches only while this class stays
				// in the global namespace. Null and any other type throw ArgumentException instead
				// of returning false.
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
						// Only float arguments round both sides to the 1/RATE grid. For a double,
						// only the argument is rounded, and integers compare exactly. Mathf.Round
						// sends halves to the even neighbour.
						float f = (Mathf.Round((float)obj * NTNewTypeDef.RATE) / NTNewTypeDef.RATE);
						result = (Mathf.Round(this.val * NTNewTypeDef.RATE) / NTNewTypeDef.RATE) == f;
						break;
					case "System.Double":// double
						double d = (double)obj;
						float fs = Mathf.Round((float)d * NTNewTypeDef.RATE) / NTNewTypeDef.RATE;
						result = this.val == fs;
						break;
					case "FLOAT":
						FLOAT ds = (FLOAT)obj;
						result = this.val == ds.val;
						break;
					default:
						error = true;
						break;
				}
			}
			if (error) throw new System.ArgumentException("別の型とは比較できません。", "obj");
			return result;
		}
		/// <summary>
		/// Hash code.
		/// </summary>
		/// <returns>Hash code</returns>
		public override int GetHashCode()
		{
			// Values that are equal through the FLOAT case share a hash. Scaled values beyond the
			// int range give an unspecified result from the cast.
			return (int)Mathf.Round(this.val * NTNewTypeDef.RATE);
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
				// Uses the same type dispatch as Equals: null and unknown types throw
				// ArgumentException instead of sorting first.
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
						// Large longs lose precision in this conversion to float before the
						// comparison.
						float lf = l;
						result = this.val.CompareTo(lf);
						break;
					case "System.Single":// float
						float f = (Mathf.Round((float)obj * NTNewTypeDef.RATE) / NTNewTypeDef.RATE);
						result = this.val.CompareTo(f);
						break;
					case "System.Double":// double
						double d = (double)obj;
						float fs = Mathf.Round((float)d * NTNewTypeDef.RATE) / NTNewTypeDef.RATE;
						result = this.val.CompareTo(fs);
						break;
					case "FLOAT":
						FLOAT ds = (FLOAT)obj;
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
		public static FLOAT operator ++(FLOAT dat)
		{
			// Returns a new instance. x++ rebinds x and leaves other references to the old FLOAT
			// unchanged.
			return new FLOAT( dat.val + 1 );
		}
		public static FLOAT operator --(FLOAT dat)
		{
			return new FLOAT( dat.val - 1 );
		}

		/// <summary>
		/// Converts to a string.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Shows the rounded value, which can differ from the stored one after unrounded
			// arithmetic.
			return ( Mathf.Round( this.val * NTNewTypeDef.RATE ) / NTNewTypeDef.RATE ).ToString();
		}

		// Conversion operator overloads
		public static implicit operator FLOAT(float dat)
		{
			return new FLOAT( Mathf.Round( dat * NTNewTypeDef.RATE ) / NTNewTypeDef.RATE );
		}
		public static implicit operator FLOAT(double dat)
		{
			// Rounds in double precision before narrowing to float.
			return new FLOAT( (float)(System.Math.Round( dat * NTNewTypeDef.RATE ) / NTNewTypeDef.RATE) );
		}
		public static explicit operator float(FLOAT dat)
		{
			return Mathf.Round( dat.val * NTNewTypeDef.RATE ) / NTNewTypeDef.RATE;
		}
		/// <summary>
		/// Square root.
		/// </summary>
		/// <value>Square root</value>
		public float Sqrt
		{
			// Sqrt, Sign and Log are not rounded. Sqrt of a negative value gives NaN, Log(0) gives
			// negative infinity, and Sign returns 1 for zero.
			get {return Mathf.Sqrt(this.val);}
		}
		/// <summary>
		/// Power.
		/// </summary>
		/// <param name="dat">Exponent</param>
		/// <returns>Power</returns>
		public float Pow(FLOAT dat)
		{
			return Mathf.Round(Mathf.Pow(this.val, dat.val) * NTNewTypeDef.RATE) / NTNewTypeDef.RATE;
		}
		public float Pow(float dat)
		{
			return Mathf.Round(Mathf.Pow(this.val, dat) * NTNewTypeDef.RATE) / NTNewTypeDef.RATE;
		}
		/// <summary>
		/// Sign.
		/// </summary>
		/// <value>Sign</value>
		public float Sign
		{
			get {return Mathf.Sign(this.val);}
		}
		/// <summary>
		/// Natural logarithm.
		/// </summary>
		/// <value>Logarithm of val to base e</value>
		public float Log
		{
			get {return Mathf.Log(this.val);}
		}
}

using UnityEngine;

	

//==============================================================================
// Definitions for the rounded numeric types.
//------------------------------------------------------------------------------
public class NTNewTypeDef {
	/// <summary>
	/// Static readonly rather than const, so other assemblies read it at run time.
	/// </summary>
	public static readonly int RATE = 1000;
}

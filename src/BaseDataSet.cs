/*
 * An obsolete, empty generic data-contract class whose type argument needs a parameterless
 * constructor.
 */
using UnityEngine;
using System;
using System.Runtime.Serialization;

[Obsolete]
[DataContract]
public class BaseDataSet<T> where T : new() 
{

    public BaseDataSet ()
    {
	    
    }
}

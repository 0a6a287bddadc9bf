/*
 * Declares an attribute that holds no data and can be placed only on classes.
 */
using System;

[AttributeUsage(AttributeTargets.Class)]
class ModalStartDelayAttribute : Attribute
{
    public ModalStartDelayAttribute()
    {
        
    }
}

/*
 * Marker attribute with no data, usable only on fields.
 */
using System;

namespace CoreSystem
{
    [AttributeUsage(AttributeTargets.Field)]
    public class DebugDataMonitorAttribute : Attribute
    {
        public DebugDataMonitorAttribute()
        {
        }
    }
}

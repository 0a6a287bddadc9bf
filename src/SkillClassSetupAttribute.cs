/*
 * Marker attribute that can be placed only on classes and holds no data.
 */
using System;

[AttributeUsage(AttributeTargets.Class)]
public class SkillClassSetupAttribute : Attribute {
	public SkillClassSetupAttribute() {
	}
}

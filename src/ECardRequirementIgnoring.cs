/*
 * Set of global-parameter requirements to ignore, one bit each: OceanLevel | TemperatureLevel is
 * 5.
 */
using System;

[Flags]
public enum ECardRequirementIgnoring
{
	None = 0,
	OceanLevel = (1 << 0),
	OxygenLevel = (1 << 1),
	TemperatureLevel = (1 << 2)
}

/*
 * Enumerations of resource-flow directions, error severities, progression statuses and genders,
 * each beginning with an Undefined member equal to zero.
 */
using GameAnalyticsSDK.Wrapper;

namespace GameAnalyticsSDK
{
	public enum GAResourceFlowType
	{
		Undefined,
		Source,
		Sink
	}
	
	public enum GAErrorSeverity
	{
		Undefined,
		Debug,
		Info,
		Warning,
		Error,
		Critical
	}

	public enum GAProgressionStatus
	{
		Undefined,
		Start,
		Complete,
		Fail
	}

	public enum GAGender
	{
		Undefined,
		male,
		female
	}
}

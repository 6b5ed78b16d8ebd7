/// <summary>
/// Trace movement kinds, from Trace_None at 0 to Trace_Wait at 5.
/// </summary>
public enum TraceMove
{
	Trace_None,
	Trace_Line,
	Trace_Parabola,
	Trace_Time,
	Trace_TimeFollow,
	Trace_Wait
}

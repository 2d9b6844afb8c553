/*
 * Declares managed delegate signatures for native callbacks covering events, queues, vector
 * events, certified-transport review and fault-tolerance member and monitor notifications, plus an
 * attribute for marking delegates as cdecl. Native objects appear as uint handles or nint
 * pointers, and most callbacks also carry an nint closure.
 */
namespace TIBCO.Rendezvous
{
	/// <summary> A type used to cdecl annotate delegates.
	/// </summary>
	[System.Serializable(), System.AttributeUsage(System.AttributeTargets.Delegate)]
	internal sealed class CallingConventionCdeclAttribute:System.Attribute
	{
		internal CallingConventionCdeclAttribute()
		{
		}
	}
	
	internal delegate void TibrvEventCallbackDelegate(uint eventp, nint msgp, nint closure);
	internal delegate void TibrvEventOnCompleteDelegate(uint destroyedEvent, nint closure);
	internal delegate void TibrvQueueOnCompleteDelegate(uint queue, nint closure);
	/// <summary>
	/// SizeParamIndex = 1 tells the marshaler to size msgsp from nrMessages, the parameter at index
	/// 1, so with nrMessages = 3 the managed array holds three message pointers.
	/// </summary>
	internal delegate void TibrvVectorEventCallbackDelegate([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeParamIndex = 1)] nint[] msgsp, uint nrMessages);
	internal delegate void TibrvVectorEventOnCompleteDelegate(uint destroyedEvent, nint closure);
	internal delegate nint TibrvcmReviewCallbackDelegate(uint cmTransportID, nint subject, nint messageReference, nint closure);
	internal delegate void TibrvcmTransportOnComplete(uint destroyedTransport, nint closure);
	internal delegate void TibrvftMemberCallbackDelegate(uint nativeFTGroupMemberID, nint groupName, byte actionToken, nint closure);
	internal delegate void TibrvftMemberOnCompleteDelegate(uint nativeFTGroupMemberID, nint closure);
	internal delegate void TibrvftMonitorCallbackDelegate(uint monitor, nint groupName, uint numActiveMembers, nint closure);
	internal delegate void TibrvftMonitorOnCompleteDelegate(uint destroyedMonitor, nint closure);
}

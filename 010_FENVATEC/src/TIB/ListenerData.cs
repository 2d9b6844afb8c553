namespace FENVATEC.TIB {
	/// <summary>
	/// 메시지 데이터 전용 리스너
	/// </summary>
	public class ListenerData : ListenerInfo {
	}
}

namespace mylib
{
    /// <summary>
    /// コンソールデバッガ
    /// </summary>
    /// <remarks>
    /// エディタなどのコンソールに書き出すためのデバッギング
    /// インターフェイスクラス
    /// </remarks>
    public interface ConsoleDebugger {
		/// <summary>
		/// デバッグ
		/// </summary>
		/// <param name="str"></param>
        void DBG(string str);
		/// <summary>
		/// デバッグ＆改行
		/// </summary>
		/// <param name="str"></param>
        void DBGn(string str);
    }
}

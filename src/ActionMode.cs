namespace mylib
{
    /// <summary>
    /// アクションモード
    /// </summary>
    public enum ActionMode { Run, Swim, Fly};
}

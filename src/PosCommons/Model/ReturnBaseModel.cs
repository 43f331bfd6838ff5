namespace PosCommons.Model
{
    /// <summary>
    /// Result of a data call: flag "S" on success, "F" with msg on failure.
    /// </summary>
    public class ReturnBaseModel
    {
        /// <summary>
        /// 结果标志
        /// </summary>
        public string flag { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string msg { get; set; }
    }
}

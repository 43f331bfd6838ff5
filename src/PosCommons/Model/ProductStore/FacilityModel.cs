namespace PosCommons.Model.ProductStore
{
    /// <summary>
    /// 仓库
    /// </summary>
    public class FacilityModel
    {
        /// <summary>
        /// 仓库ID
        /// </summary>
        public string facilityId { get; set; }

        /// <summary>
        /// 仓库名称
        /// </summary>
        public string facilityName { get; set; }

        /// <summary>
        /// 仓库类型ID
        /// </summary>
        public string facilityTypeId { get; set; }
    }
}

using Rendanix.Model;

namespace Rendanix.Patient.Request
{
    /// <summary>
    /// 病人提醒请求类
    /// </summary>
    public  class PatientNoticeRequest : IRequest
    {
        /// <summary>
        /// 住院数
        /// </summary>
        public int  InNumber { get; set; }
        /// <summary>
        /// 门诊数
        /// </summary>
        public int OutNumber { get; set; }
        /// <summary>
        /// 住院列表
        /// </summary>
        public PagedList<Response.InpatientItemResponse> InPages { get; set; }
        /// <summary>
        /// 门诊列表
        /// </summary>
        public PagedList<Response.OutpatientItemResponse> OutPages { get; set; }
    }
}

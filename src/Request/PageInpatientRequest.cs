using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Rendanix.Model.Request;

namespace Rendanix.Patient.Request
{
    /// <summary>
    /// 获取病人住院信息分页列表请求类
    /// </summary>
    [Serializable]
    [Description("获取病人住院信息分页列表请求类")]
    [DisplayName("获取病人住院信息分页列表请求类")]
    public class PageInpatientRequest : PageRequest
    {
        /// <summary>
        /// 办理入院日期
        /// </summary>
        [Display(Name = "办理入院日期")]
        [DisplayName("办理入院日期")]
        public virtual DateTime InHospatilDate { get; set; } = DateTime.Today;
    }
}

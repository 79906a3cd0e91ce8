using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Rendanix.Model;

namespace Rendanix.Patient.Request
{
    /// <summary>
    /// 带在线租户主键请求类
    /// </summary>
    [Serializable]
    [Description("带在线租户主键请求类")]
    [DisplayName("带在线租户主键请求类")]
    public class KeyOnlineTenantRequest : IBaseId
    {
        /// <summary>
        /// 主键Id
        /// </summary>
        [Display(Name = "主键Id")]
        [DisplayName("主键Id")]
        [Required(ErrorMessage = "{0}不能为空")]
        public virtual long Id { get; set; }
    }
}

using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Rendanix.Model;

namespace Rendanix.Patient.Request
{
    /// <summary>
    /// 设置在线租户请求类
    /// </summary>
    [Serializable]
    [Description("设置在线租户请求类")]
    [DisplayName("设置在线租户请求类")]
    public class SetOnlineTenantRequest : IBaseId,ITenantId,IName
    {
        /// <summary>
        /// 主键Id
        /// </summary>
        [Display(Name = "主键Id")]
        [DisplayName("主键Id")]
        public virtual long Id { get; set; }
        /// <summary>
        /// 连接Id
        /// </summary>
        [Display(Name = "连接Id")]
        [DisplayName("连接Id")]
        public virtual string ConnectionId { get; set; }

        /// <summary>
        /// 租户Id
        /// </summary>
        [Display(Name = "租户Id")]
        [DisplayName("租户Id")]
        public virtual long TenantId { get; set; }

        /// <summary>
        /// 租户名称
        /// </summary>
        [Display(Name = "租户名称")]
        [DisplayName("租户名称")]
        public virtual string Name { get; set; }

        /// <summary>
        /// 连接时间
        /// </summary>
        [Display(Name = "连接时间")]
        [DisplayName("连接时间")]
        public virtual DateTime Time { get; set; }

        /// <summary>
        /// 连接IP
        /// </summary>
        [Display(Name = "连接IP")]
        [DisplayName("连接IP")]
        public virtual string Ip { get; set; }

        /// <summary>
        /// 浏览器
        /// </summary>
        [Display(Name = "浏览器")]
        [DisplayName("浏览器")]
        public virtual string Browser { get; set; }

        /// <summary>
        /// 操作系统
        /// </summary>
        [Display(Name = "操作系统")]
        [DisplayName("操作系统")]
        public virtual string Os { get; set; }
    }
}

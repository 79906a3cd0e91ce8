using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Rendanix.Model;

namespace Rendanix.Patient.Response
{
    /// <summary>
    /// 病人门诊信息列表元素响应类
    /// </summary>
    [Serializable]
    [Description("病人门诊信息列表元素响应类")]
    [DisplayName("病人门诊信息列表元素响应类")]
    public class OutpatientItemResponse : IResponse,IEntity
    {
        /// <summary>
        /// 主键Id
        /// </summary>
        [Display(Name = "主键Id")]
        [DisplayName("主键Id")]
        public virtual long Id { get; set; }

        /// <summary>
        /// 租户Id
        /// </summary>
        [Display(Name = "租户Id")]
        [DisplayName("租户Id")]
        public virtual long TenantId { get; set; }

        /// <summary>
        /// 病人唯一标识
        /// </summary>
        [Display(Name = "病人唯一标识")]
        [DisplayName("病人唯一标识")]
        public virtual long PatientId { get; set; }

        /// <summary>
        /// 机构数据唯一标识
        /// </summary>
        [Display(Name = "机构数据唯一标识")]
        [DisplayName("机构数据唯一标识")]
        public virtual long OrgId { get; set; }

        /// <summary>
        /// 病人年龄
        /// </summary>
        [Display(Name = "病人年龄")]
        [DisplayName("病人年龄")]
        public virtual string Age { get; set; }

        /// <summary>
        /// 诊断结果
        /// </summary>
        [Display(Name = "诊断结果")]
        [DisplayName("诊断结果")]
        public virtual string Diagenose { get; set; }

        /// <summary>
        /// 诊断结果编码
        /// </summary>
        [Display(Name = "诊断结果编码")]
        [DisplayName("诊断结果编码")]
        public virtual string DiagenoseCode { get; set; }

        /// <summary>
        /// 就诊次数
        /// </summary>
        [Display(Name = "就诊次数")]
        [DisplayName("就诊次数")]
        public virtual Int32 OutServiceNumber { get; set; }

        /// <summary>
        /// 就诊医生ID，操作员数据唯一标识
        /// </summary>
        [Display(Name = "就诊医生ID，操作员数据唯一标识")]
        [DisplayName("就诊医生ID，操作员数据唯一标识")]
        public virtual long DutyDoctorId { get; set; }

        /// <summary>
        /// 就诊医生名称
        /// </summary>
        [Display(Name = "就诊医生名称")]
        [DisplayName("就诊医生名称")]
        public virtual string DutyDoctorName { get; set; }

        /// <summary>
        /// 挂号时间
        /// </summary>
        [Display(Name = "挂号时间")]
        [DisplayName("挂号时间")]
        public virtual DateTime RegistrationTime { get; set; }

        /// <summary>
        /// 就诊时间
        /// </summary>
        [Display(Name = "就诊时间")]
        [DisplayName("就诊时间")]
        public virtual DateTime ClinicTime { get; set; }

        /// <summary>
        /// 病人职业
        /// </summary>
        [Display(Name = "病人职业")]
        [DisplayName("病人职业")]
        public virtual string Job { get; set; }

        /// <summary>
        /// 病人联系电话
        /// </summary>
        [Display(Name = "病人联系电话")]
        [DisplayName("病人联系电话")]
        public virtual string LinkPhone { get; set; }

        /// <summary>
        /// 病人联系地址
        /// </summary>
        [Display(Name = "病人联系地址")]
        [DisplayName("病人联系地址")]
        public virtual string Address { get; set; }

        /// <summary>
        /// 紧急联系电话
        /// </summary>
        [Display(Name = "紧急联系电话")]
        [DisplayName("紧急联系电话")]
        public virtual string UrgencyPhone { get; set; }

        /// <summary>
        /// 病人类别
        /// </summary>
        [Display(Name = "病人类别")]
        [DisplayName("病人类别")]
        public virtual PatientType PatientType { get; set; }

        /// <summary>
        /// 检索码
        /// </summary>
        [Display(Name = "检索码")]
        [DisplayName("检索码")]
        public virtual string RetrievalCode { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [Display(Name = "备注")]
        [DisplayName("备注")]
        public virtual string Remark { get; set; }

        /// <summary>
        /// 创建者姓名
        /// </summary>
        [Display(Name = "创建者姓名")]
        [DisplayName("创建者姓名")]
        public virtual string CreateUserName { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [Display(Name = "创建时间")]
        [DisplayName("创建时间")]
        public virtual DateTime? CreateTime { get; set; }

        /// <summary>
        /// 创建者Id
        /// </summary>
        [Display(Name = "创建者Id")]
        [DisplayName("创建者Id")]
        public virtual long CreateBy { get; set; }

        /// <summary>
        /// 修改者姓名
        /// </summary>
        [Display(Name = "修改者姓名")]
        [DisplayName("修改者姓名")]
        public virtual string ModifyUserName { get; set; }

        /// <summary>
        /// 修改者Id
        /// </summary>
        [Display(Name = "修改者Id")]
        [DisplayName("修改者Id")]
        public virtual long ModifyBy { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        [Display(Name = "修改时间")]
        [DisplayName("修改时间")]
        public virtual DateTime? ModifyTime { get; set; }

        /// <summary>
        /// 是否已删除
        /// </summary>
        [Display(Name = "是否已删除")]
        [DisplayName("是否已删除")]
        public virtual bool IsDeleted { get; set; }
        /// <summary>
        /// 病人
        /// </summary>
        public virtual SimplePersonnel Patient { get; set; }

        /// <summary>
        /// 机构
        /// </summary>
        public virtual OptionItem Organization { get; set; }
    }
}

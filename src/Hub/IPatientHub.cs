/*
 * Declares two hub calls that return no result: one takes an online-tenant change, the other a
 * patient notice.
 */
using Rendanix.Patient.Request;
using Rendanix.Patient.Response;

namespace Rendanix.Patient.Hub;

public interface IPatientHub
{
    Task OnlineAsync(ChangeOnlineTenantResponse context, CancellationToken cancellationToken = default);

    Task NoticeAsync(PatientNoticeRequest request, CancellationToken cancellationToken = default);
}

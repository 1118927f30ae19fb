/*
 * Checks the service status, either directly as a task or through a callback, after a messenger is
 * initialised.
 */
using System.Threading.Tasks;

namespace ElmeRo.Contracts.Services.Data
{
    public interface IStatusDataService
    {
        Task CheckServiceStatus(bool CheckAgain);
        void InitializeMessenger();
        void CheckServiceStatusCallBack(bool CheckAgain);
    }
}

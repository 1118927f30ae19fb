/*
 * Holds the applicant's submission and sends it, returning a bool result.
 */
using System.Threading.Tasks;
using ElmeRo.Models;

namespace ElmeRo.Contracts.Services.Data
{
    public interface ISubmissionDataService
    {
        Submission ApplicantSubmission { get; set; }
        Task<bool> SendSubmission();
    }
}

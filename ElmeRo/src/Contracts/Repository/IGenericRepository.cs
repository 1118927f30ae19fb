/*
 * Posts data to a URI and returns a T; a multipart post returns only the HTTP status code.
 */
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace ElmeRo.Contracts.Repository
{
    public interface IGenericRepository
    {
        Task<T> PostAsync<T>(string uri, T data);
        Task<HttpStatusCode> MultiPartPostAsync(string uri, MultipartFormDataContent content);
    }
}

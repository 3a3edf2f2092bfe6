/*
 * Answers GET api/Sample/GetDate with the server's local time, formatted using the current
 * culture.
 */
using System;
using System.Net.Http;
using System.Web.Http;
using Microsoft.Owin.Hosting;

namespace OWINKatana
{
    public class SampleController : ApiController
    {
        [HttpGet]
        public string GetDate()
        {
            return DateTime.Now.ToString();
        }
    }
}

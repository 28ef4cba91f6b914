using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Microsoft.OpenApi.Models;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Common.AppSettings;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Log;

namespace Evnerix.ApiCommon
{
    public class Program
    {
        public static void Main(string[] args)
        {
      
        }
    }
}

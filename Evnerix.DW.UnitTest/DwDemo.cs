/*
 * Loads appsettings.json from the application base directory once and registers its "UnifromUrl"
 * value with UniformConfigFactory, so the test can then create a SliceSateCommonBusiness job and a
 * ScheduleContext and read the "ScheduleAllConfig" section from the context's Config.
 */
using Microsoft.Extensions.Configuration;

using Evnerix.CommonUtil;

using Evnerix.CommonUtil.UniformConfigExtend;

using Evnerix.DataSchedule.Infrastructure.Extend;

using Evnerix.DW.Demo.Business;

using System;


using System.IO;

using Xunit;



namespace Evnerix.DW.UnitTest

{
    public class DwDemo

    {
        static DwDemo()
        {
            var configs = new ConfigurationBuilder()

                .AddJsonFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "appsettings.json")).Build();

            // The key is looked up exactly as spelled here.
            string url = configs["UnifromUrl"];
            UniformConfigFactory.RegisterConfig(url);
        }
        [Fact]

        public void SliceSateCommonBusiness()

        {

            IScheduleJob _iScheduleJob = new SliceSateCommonBusiness();



            ScheduleContext _scheduleContext = new ScheduleContext();

            _scheduleContext.Config = ConfigFactory.GetConfig();



            // The result is not asserted, so the test fails only if a call throws.
            ScheduleAllRuleConfig scheduleAllRuleConfig = _scheduleContext.Config.GetSectionObj<ScheduleAllRuleConfig>("ScheduleAllConfig", 0, 0);

        }

    }

}

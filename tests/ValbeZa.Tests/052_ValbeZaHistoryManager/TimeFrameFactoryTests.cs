using System;
using Moq;
using ValbeZa.HistoryManager.TimeFrames;
using ValbeZa.Plugins;
using ValbeZa.Plugins.TimeFrames;
using Xunit;

namespace ValbeZa.Tests.HistoryManager
{
    public class TimeFrameFactoryTests
    {
        [Fact]
        public void RegisteredBarTypesParseAndCreateTimeFrames()
        {
            var factory = new TimeFrameFactory();
            factory.Init(new Mock<ICore>().Object);

            Assert.Equal(TimeFrame.Hour1, factory.Parse("hour"));
            Assert.Equal(DatafeedHistoryPeriodicity.Week, factory.ParsePeriodicity("Week"));
            Assert.Equal(new TimeFrame(DatafeedHistoryPeriodicity.Minute, 5), factory.Create(DatafeedHistoryPeriodicity.Minute, 5));
            Assert.Equal(TimeSpan.FromMinutes(15), factory.Create(DatafeedHistoryPeriodicity.Minute, 15).Interval);
            Assert.Contains("Fortnight", Assert.Throws<FormatException>(() => factory.Parse("Fortnight")).Message);
            Assert.Throws<ArgumentException>(() => factory.Parse(" "));
        }

        [Fact]
        public void LineBreakFrameIsValidOnAnIntradaySourceOnly()
        {
            var factory = new TimeFrameFactory();
            factory.Init(new Mock<ICore>().Object);

            var minutes = factory.Create(DatafeedHistoryPeriodicity.LineBreak, new LineBreakTimeFrameParameters(new TimeFrame(DatafeedHistoryPeriodicity.Minute, 3)));
            var days = factory.Create(DatafeedHistoryPeriodicity.LineBreak, new LineBreakTimeFrameParameters(new TimeFrame(DatafeedHistoryPeriodicity.Day, 3)));
            Assert.True(minutes.BarTypeDescriptor.IsValid(minutes));
            Assert.False(days.BarTypeDescriptor.IsValid(days));
        }
    }
}

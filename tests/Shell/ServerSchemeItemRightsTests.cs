using System.Collections.Generic;
using AutoGRAPHShell.UI.SchemesSynchronization;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;
using Xunit;
using SchemeItemsRights = AutoGRAPHShell.UI.SchemesSynchronization.SchemeItemsRights;

namespace Tests.Shell
{
    public class ServerSchemeItemRightsTests
    {
        [Fact]
        public void SectionRightsFromServerGiveReadWhereAllowedAndDenyWins()
        {
            var section = new SchemeSection
            {
                Rights = new List<UserRight>
                {
                    new UserRight { RightType = RightType.CalculationItemRead, RightState = RightState.Allow },
                    new UserRight { RightType = RightType.CalculationItemWrite, RightState = RightState.Allow },
                    new UserRight { RightType = RightType.CalculationItemWrite, RightState = RightState.Deny },
                }
            };

            ServerSchemeItem item = section;

            Assert.True(item.IsGroup);
            Assert.Equal(SchemeItemsRights.CanNothing | SchemeItemsRights.CanRead, item.Rights);
        }
    }
}

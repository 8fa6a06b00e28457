/*
 * One timed firing step: the parsed time, plus the group and channel packed into the address sent
 * to the device.
 */
using System;

namespace Fireworks.FireKit
{
    public class TFireRecord
    {
        public GroupNameType GroupName;
        public int Index;
        public string Time;
        public int ConvertedTime;
        public int Channel;
        public int ChannelFullAddress;

        public static int ChannelMax = 40;
        
        public TFireRecord(int Index, int ConvertedTime, string Time, GroupNameType GroupName, int Channel)
        {
            this.Index = Index;
            this.GroupName = GroupName;
            this.Time = Time;
            this.Channel = Channel;
            // The group goes in the high byte and the channel in the low byte: group value 2 with
            // channel 7 gives 519 (0x0207).
            this.ChannelFullAddress = ((int)GroupName ) * 256 + Channel;
            this.ConvertedTime = ConvertedTime;
        }
    }
}

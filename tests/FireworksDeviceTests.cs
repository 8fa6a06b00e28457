using System;
using System.Collections.Generic;
using System.Linq;
using Fireworks.FireKit;
using Xunit;

namespace Fireworks.Tests
{
    public class FireworksDeviceTests
    {
        /// <summary>
        /// Builds Count records with times 0, 10, 20 and so on, all in group B, and with channels
        /// counting up from 1 that wrap back to 1 after ChannelMax.
        /// </summary>
        private static TFireProgram MakeProgram(int Count)
        {
            TFireProgram Program = new TFireProgram();
            Program.Name = "Záró műsor";
            Program.Records = new List<TFireRecord>();
            for (int i = 0; i < Count; i++)
            {
                Program.Records.Add(new TFireRecord(i + 1, i * 10, string.Empty, GroupNameType.B, i % TFireRecord.ChannelMax + 1));
            }
            return Program;
        }

        private static FireworksDevice OpenDevice(ControllerLink Link)
        {
            FireworksDevice Device = new FireworksDevice();
            Device.Open(Link.PortName);
            return Device;
        }

        [Fact]
        public void OpenNeedsOkToAt()
        {
            using (ControllerLink Link = new ControllerLink())
            {
                FireworksDevice Device = new FireworksDevice();
                List<string> Log = new List<string>();
                Device.OnCommunicatonEvent += Log.Add;
                Device.Open(Link.PortName);
                Assert.True(Device.IsConnectionOK);
                Assert.Contains("CommunicationTest: A dsPIC nyugtázott.", Log);
            }
            // cat sends each line straight back, so AT is answered with AT rather than OK. Open
            // must then throw and leave IsConnectionOK false.
            using (ControllerLink Echo = new ControllerLink("cat"))
            {
                FireworksDevice Refused = new FireworksDevice();
                Assert.False(Refused.IsConnectionOK);
                Exception Error = Assert.Throws<Exception>(() => Refused.Open(Echo.PortName));
                Assert.Equal("Kapcsolódás: CommunicationTest:A dsPIC nem válaszol, valószínüleg nem fut! SIKERTELEN.", Error.Message);
                Assert.False(Refused.IsConnectionOK);
            }
        }

        [Fact]
        public void ConnectOpensTheSavedPort()
        {
            using (ControllerLink Link = new ControllerLink())
            {
                // Connect is given no port, so the port is first put into the saved settings; the
                // log line confirms that it opened this last-used port.
                Properties.Settings.Default.SerialPortName = Link.PortName;
                FireworksDevice Device = new FireworksDevice();
                List<string> Log = new List<string>();
                Device.OnCommunicatonEvent += Log.Add;
                Device.Connect();
                Assert.True(Device.IsConnectionOK);
                Assert.Contains("Connect:Utoljára használt port megnyitása sikeres.", Log);
            }
        }

        [Theory]
        [InlineData(3)]
        [InlineData(100)]
        [InlineData(101)]
        public void SentProgramIsVerifiedAndShownByInfo(int Count)
        {
            using (ControllerLink Link = new ControllerLink())
            {
                FireworksDevice Device = OpenDevice(Link);
                List<int> Progress = new List<int>();
                Device.OnDownLoadProgress += (sender, e) => Progress.Add(e.Current);

                Device.SendProgram(MakeProgram(Count), TMemoryCell.Cell3);

                MemoryCellInfo Info = Device.GetMemoryInfo(TMemoryCell.Cell3);
                Assert.Equal(3, Info.MemoryCellID);
                Assert.Equal(Count, Info.RecordLenght);
                // "Záró műsor" comes back with each accented letter as ? and the space as _.
                Assert.Equal("Z?r?_m?sor", Info.ProgramName);
                Assert.Equal(0, Info.InProgMode);
                Assert.Equal(MemoryCellState.Used, Info.MemoryCellState);
                Assert.Equal(MemoryCellIsValid.Valid, Info.IsValid);
                // Once while writing, once while verifying.
                Assert.Equal(Enumerable.Range(1, Count).Concat(Enumerable.Range(1, Count)), Progress);
            }
        }

        [Fact]
        public void DeletedCellIsFree()
        {
            using (ControllerLink Link = new ControllerLink())
            {
                FireworksDevice Device = OpenDevice(Link);
                // A two-record program makes the cell Used before the delete, so a Free state
                // afterwards shows that the delete took effect.
                Device.SendProgram(MakeProgram(2), TMemoryCell.Cell15);
                Device.DeleteProgram(TMemoryCell.Cell15);
                MemoryCellInfo Info = Device.GetMemoryInfo(TMemoryCell.Cell15);
                Assert.Equal(MemoryCellState.Free, Info.MemoryCellState);
                Assert.Equal(0, Info.RecordLenght);
            }
        }

        [Fact]
        public void ClockSetFromThePcIsReadBack()
        {
            using (ControllerLink Link = new ControllerLink())
            {
                FireworksDevice Device = OpenDevice(Link);
                Device.SyncDateTime();
                Assert.InRange(Device.GetDateTime(), DateTime.Now.AddSeconds(-5), DateTime.Now.AddSeconds(5));
            }
        }

        [Fact]
        public void PasswordIsReadBack()
        {
            using (ControllerLink Link = new ControllerLink())
            {
                FireworksDevice Device = OpenDevice(Link);
                bool Enabled;
                string Password;
                Device.SetPassword(true, "4321");
                Device.ReadPassword(out Enabled, out Password);
                Assert.True(Enabled);
                Assert.Equal("4321", Password);
            }
        }
    }
}

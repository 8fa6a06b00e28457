using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Fireworks.Tests
{
    /// <summary>
    /// A fresh stand-in controller behind a pseudo-terminal of its own, made by socat. stubs/device/start,
    /// which runs the tests, names the stand-in in FIREWORKS_CONTROLLER and preloads the ioctl library.
    /// </summary>
    public class ControllerLink : IDisposable
    {
        public readonly string PortName = Path.Combine(Path.GetTempPath(), "fireworks-" + Guid.NewGuid().ToString("N"));
        private readonly Process Socat;

        /// <param name="Command">What answers behind the port; the stand-in controller when not given.</param>
        public ControllerLink(string Command = null)
        {
            Command = Command ?? "mono " + Environment.GetEnvironmentVariable("FIREWORKS_CONTROLLER");
            Socat = Process.Start(new ProcessStartInfo("socat", string.Format("PTY,link={0},raw,echo=0 \"EXEC:{1}\"", PortName, Command))
            {
                UseShellExecute = false
            });
            while (!File.Exists(PortName) && !Socat.HasExited)
            {
                Thread.Sleep(20);
            }
        }

        public void Dispose()
        {
            if (!Socat.HasExited)
            {
                Socat.Kill();
            }
            File.Delete(PortName);
        }
    }
}

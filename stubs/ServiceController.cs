// Stand-in for Windows' service manager: Mono's ServiceController is not implemented on Linux. Built into the
// editor off Windows only, with just what ConfigEditor calls. Each file without an extension in the folder that
// the environment variable RALVORIX_SERVICES_DIR names is a service of that name (stubs/services holds the
// ralvorixservice stand-in). Start runs it and writes its process id to <name>.pid beside it, Stop ends that
// process, and Status is Running while it lives, so a later process sees the same state.
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4,
        ContinuePending = 5,
        PausePending = 6,
        Paused = 7
    }

    public class ServiceController
    {
        private readonly string _path;

        private ServiceController(string path)
        {
            _path = path;
        }

        public string ServiceName
        {
            get { return Path.GetFileName(_path); }
        }

        public ServiceControllerStatus Status
        {
            get
            {
                var id = ProcessId();
                return id > 0 && Directory.Exists("/proc/" + id) ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped;
            }
        }

        public static ServiceController[] GetServices()
        {
            var folder = Environment.GetEnvironmentVariable("RALVORIX_SERVICES_DIR");

            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                return new ServiceController[0];
            }

            return Directory.GetFiles(folder).Where(f => Path.GetExtension(f) == string.Empty).Select(f => new ServiceController(f)).ToArray();
        }

        public void Start()
        {
            using (var process = Process.Start(new ProcessStartInfo(_path) { UseShellExecute = false }))
            {
                File.WriteAllText(_path + ".pid", process.Id.ToString());
            }
        }

        public void Stop()
        {
            using (var process = Process.GetProcessById(ProcessId()))
            {
                process.Kill();
                process.WaitForExit();
            }
        }

        /// <summary>
        /// Throws TimeoutException when the status is not reached in time, as the real one does.
        /// </summary>
        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            var end = DateTime.UtcNow + timeout;

            while (Status != desiredStatus)
            {
                if (DateTime.UtcNow > end)
                {
                    throw new TimeoutException("Service " + ServiceName + " did not reach " + desiredStatus + ".");
                }

                Thread.Sleep(100);
            }
        }

        private int ProcessId()
        {
            int id;
            return File.Exists(_path + ".pid") && int.TryParse(File.ReadAllText(_path + ".pid"), out id) ? id : 0;
        }
    }
}

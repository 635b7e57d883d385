/*
 * Checks and starts Windows services through ServiceController. StartService first confirms the
 * service exists by scanning all installed services by name. It starts the service only when it is
 * neither running nor start-pending, then polls once a second for up to 60 seconds until it
 * reports Running.
 */
using System;
using System.ServiceProcess;

namespace LEDLib
{
    /// <summary>
    /// 本机服务操作类
    /// </summary>
    public static class ServiceTool
    {
        /// <summary>
        /// 检测服务是否启动
        /// </summary>
        /// <param name="serviceName">要检测的服务名称</param>
        public static bool IsServiceStart(string serviceName)
        {
            ServiceController controller = new ServiceController(serviceName);
            bool isStart = false;
            try
            {
                // Any state other than Stopped counts as started, including StartPending,
                // StopPending and Paused.
                if (!controller.Status.Equals(ServiceControllerStatus.Stopped))
                {
                    isStart = true;
                }
                return isStart;
            }
            catch (Exception ex)
            {
                // Callers receive a plain Exception that carries only the original message, not
                // the original exception type.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 检查是否存在某服务
        /// </summary>
        /// <param name="NameService">纯服务名称，不是描述</param>
        /// <returns>true存在此服务，false没找到</returns>
        public static bool IsServiceIsExisted(string NameService)
        {
            ServiceController[] services = ServiceController.GetServices();
            foreach (ServiceController s in services)
            {
                // Matches the service's short name case-insensitively; a display name will not
                // match.
                if (s.ServiceName.ToLower() == NameService.ToLower())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 启动指定名称的本地服务
        /// </summary>
        /// <param name="serviceName">要启动的服务名称</param>
        public static bool StartService(string serviceName)
        {
            // Stays true when the service is missing or already running; it becomes false only
            // when 60 polls pass without the service reaching Running.
            bool IsNormalStop = true;
            if (IsServiceIsExisted(serviceName)) //如果存在这个服务
            {
                ServiceController control = new ServiceController(serviceName);
                if (control.Status != ServiceControllerStatus.Running && control.Status != ServiceControllerStatus.StartPending)
                {
                    control.Start();//启动服务
                    for (int i = 0; i < 60; i++)
                    {
                        // Status is cached by the controller, so Refresh is needed before each
                        // check to see the service's current state.
                        control.Refresh();
                        System.Threading.Thread.Sleep(1000);
                        if (control.Status == ServiceControllerStatus.Running)
                        {
                            break;
                        }
                        if (i == 59)
                        {
                            IsNormalStop = false;
                        }
                    }
                }
            }
            return IsNormalStop;
        }
    }
}

// log4net 读取 App.config 中的 log4net 配置
[assembly: log4net.Config.XmlConfigurator(Watch = true)]

// Parameter, AppCodeInfo and Period are the service's own SoltaVo.Data classes (SoltaVo): the editor
// and the service read and write the same Settings.xml elements, so one class serves both. The
// editor's copies (Data/Parameter.cs, AppCodeInfo.cs, Period.cs) are kept out of the build.
global using Parameter = SoltaVo.Data.Parameter;
global using AppCodeInfo = SoltaVo.Data.AppCodeInfo;
global using Period = SoltaVo.Data.Period;

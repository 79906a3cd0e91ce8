global using System.ComponentModel;
global using DotNetCore.CAP;
global using Rendanix.Model;
global using Rendanix.Model.Request;
global using Rendanix.Model.Response;
global using Rendanix.Patient.Request;
global using Rendanix.Patient.Response;

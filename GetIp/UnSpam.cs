using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using GetIp.Geo.IPChecker;
using System.ComponentModel;

namespace GetIp
{

	public enum CityReturn
	{
		CityName,
		Latitude,
		Longitude,
		ZipCode
	}

	public enum CountryReturn
	{
		CountryCode,
		CountryName
	}

	public class GeoIP
	{
		private const string DefaultEmail = "user@mail.example";

		private const string DefaultPassword = "PASSWORD";

		public static string GetCity(string ipAddress, CityReturn returnWhat)
		{
			return GeoIP.GetCity(DefaultEmail, DefaultPassword, ipAddress, returnWhat);
		}

		public static string GetCity(string email, string password, string ipAddress, CityReturn returnWhat)
		{
			if (string.IsNullOrEmpty(email))
			{
				throw new ArgumentException("email");
			}
			if (string.IsNullOrEmpty(password))
			{
				throw new ArgumentException("password");
			}
			if (string.IsNullOrEmpty(ipAddress))
			{
				throw new ArgumentException("ipAddress");
			}
			using (GeoIPCheckerSoapClient geoIPCheckerSoapClient = new GeoIPCheckerSoapClient())
			{
				if (returnWhat == CityReturn.CityName)
				{
					return geoIPCheckerSoapClient.GetCity(email, password, ipAddress, "CityName");
				}
				if (returnWhat == CityReturn.Latitude)
				{
					return geoIPCheckerSoapClient.GetCity(email, password, ipAddress, "Latitude");
				}
				if (returnWhat == CityReturn.Longitude)
				{
					return geoIPCheckerSoapClient.GetCity(email, password, ipAddress, "Longitude");
				}
				if (returnWhat != CityReturn.ZipCode)
				{
					throw new ArgumentOutOfRangeException("returnWhat");
				}
				return geoIPCheckerSoapClient.GetCity(email, password, ipAddress, "ZipCode");
			}
		}

		public static string GetCountry(string ipAddress, CountryReturn returnWhat)
		{
			return GeoIP.GetCountry(DefaultEmail, DefaultPassword, ipAddress, returnWhat);
		}

		public static string GetCountry(string email, string password, string ipAddress, CountryReturn returnWhat)
		{
			if (string.IsNullOrEmpty(email))
			{
				throw new ArgumentException("email");
			}
			if (string.IsNullOrEmpty(password))
			{
				throw new ArgumentException("password");
			}
			if (string.IsNullOrEmpty(ipAddress))
			{
				throw new ArgumentException("ipAddress");
			}
			using (GeoIPCheckerSoapClient geoIPCheckerSoapClient = new GeoIPCheckerSoapClient())
			{
				if (returnWhat == CountryReturn.CountryCode)
				{
					return geoIPCheckerSoapClient.GetCountry(email, password, ipAddress, "CountryCode");
				}
				if (returnWhat != CountryReturn.CountryName)
				{
					throw new ArgumentOutOfRangeException("returnWhat");
				}
				return geoIPCheckerSoapClient.GetCountry(email, password, ipAddress, "CountryName");
			}
		}
	}
}

namespace GetIp.Geo.IPChecker
{
	[GeneratedCode("System.ServiceModel", "3.0.0.0")]
	[MessageContract(IsWrapped = false)]
	[DebuggerStepThrough]
	public class GetCountryRequest
	{
		[MessageBodyMember(Namespace = "http://tempuri.org/", Name = "GetCountry", Order = 0)]
		public GetCountryRequestBody Body;

		public GetCountryRequest()
		{
		}

		public GetCountryRequest(GetCountryRequestBody Body)
		{
			this.Body = Body;
		}
	}

	[GeneratedCode("System.ServiceModel", "3.0.0.0")]
	[DataContract(Namespace = "http://tempuri.org/")]
	[DebuggerStepThrough]
	public class GetCountryRequestBody
	{
		[DataMember(EmitDefaultValue = false, Order = 0)]
		public string email;

		[DataMember(EmitDefaultValue = false, Order = 1)]
		public string Password;

		[DataMember(EmitDefaultValue = false, Order = 2)]
		public string IP;

		[DataMember(EmitDefaultValue = false, Order = 3)]
		public string ReturnWhat;

		public GetCountryRequestBody()
		{
		}

		public GetCountryRequestBody(string email, string Password, string IP, string ReturnWhat)
		{
			this.email = email;
			this.Password = Password;
			this.IP = IP;
			this.ReturnWhat = ReturnWhat;
		}
	}

	[GeneratedCode("System.ServiceModel", "3.0.0.0")]
	[DebuggerStepThrough]
	[MessageContract(IsWrapped = false)]
	public class GetCountryResponse
	{
		[MessageBodyMember(Namespace = "http://tempuri.org/", Name = "GetCountryResponse", Order = 0)]
		public GetCountryResponseBody Body;

		public GetCountryResponse()
		{
		}

		public GetCountryResponse(GetCountryResponseBody Body)
		{
			this.Body = Body;
		}
	}

	[GeneratedCode("System.ServiceModel", "3.0.0.0")]
	[DataContract(Namespace = "http://tempuri.org/")]
	[DebuggerStepThrough]
	public class GetCountryResponseBody
	{
		[DataMember(EmitDefaultValue = false, Order = 0)]
		public string GetCountryResult;

		public GetCountryResponseBody()
		{
		}

		public GetCountryResponseBody(string GetCountryResult)
		{
			this.GetCountryResult = GetCountryResult;
		}
	}

	[GeneratedCode("System.ServiceModel", "3.0.0.0")]
	[DebuggerStepThrough]
	[MessageContract(IsWrapped = false)]
	public class GetCityRequest
	{
		[MessageBodyMember(Namespace = "http://tempuri.org/", Name = "GetCity", Order = 0)]
		public GetCityRequestBody Body;

		public GetCityRequest()
		{
		}

		public GetCityRequest(GetCityRequestBody Body)
		{
			this.Body = Body;
		}
	}

	[GeneratedCode("System.ServiceModel", "3.0.0.0")]
	[DataContract(Namespace = "http://tempuri.org/")]
	[DebuggerStepThrough]
	public class GetCityRequestBody
	{
		[DataMember(EmitDefaultValue = false, Order = 0)]
		public string email;

		[DataMember(EmitDefaultValue = false, Order = 1)]
		public string Password;

		[DataMember(EmitDefaultValue = false, Order = 2)]
		public string IP;

		[DataMember(EmitDefaultValue = false, Order = 3)]
		public string ReturnWhat;

		public GetCityRequestBody()
		{
		}

		public GetCityRequestBody(string email, string Password, string IP, string ReturnWhat)
		{
			this.email = email;
			this.Password = Password;
			this.IP = IP;
			this.ReturnWhat = ReturnWhat;
		}
	}

	[GeneratedCode("System.ServiceModel", "3.0.0.0")]
	[DebuggerStepThrough]
	[MessageContract(IsWrapped = false)]
	public class GetCityResponse
	{
		[MessageBodyMember(Namespace = "http://tempuri.org/", Name = "GetCityResponse", Order = 0)]
		public GetCityResponseBody Body;

		public GetCityResponse()
		{
		}

		public GetCityResponse(GetCityResponseBody Body)
		{
			this.Body = Body;
		}
	}

	[GeneratedCode("System.ServiceModel", "3.0.0.0")]
	[DataContract(Namespace = "http://tempuri.org/")]
	[DebuggerStepThrough]
	public class GetCityResponseBody
	{
		[DataMember(EmitDefaultValue = false, Order = 0)]
		public string GetCityResult;

		public GetCityResponseBody()
		{
		}

		public GetCityResponseBody(string GetCityResult)
		{
			this.GetCityResult = GetCityResult;
		}
	}

	[GeneratedCode("System.ServiceModel", "3.0.0.0")]
	[DebuggerStepThrough]
	public class GeoIPCheckerSoapClient : ClientBase<GeoIPCheckerSoap>, GeoIPCheckerSoap
	{
		public GeoIPCheckerSoapClient()
		{
		}

		public GeoIPCheckerSoapClient(string endpointConfigurationName) : base(endpointConfigurationName)
		{
		}

		public GeoIPCheckerSoapClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress)
		{
		}

		public GeoIPCheckerSoapClient(string endpointConfigurationName, EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress)
		{
		}

		public GeoIPCheckerSoapClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		GetCountryResponse GeoIPCheckerSoap.GetCountry(GetCountryRequest request)
		{
			return base.Channel.GetCountry(request);
		}

		public string GetCountry(string email, string Password, string IP, string ReturnWhat)
		{
			GetCountryRequest getCountryRequest = new GetCountryRequest();
			getCountryRequest.Body = new GetCountryRequestBody();
			getCountryRequest.Body.email = email;
			getCountryRequest.Body.Password = Password;
			getCountryRequest.Body.IP = IP;
			getCountryRequest.Body.ReturnWhat = ReturnWhat;
			return ((GeoIPCheckerSoap)this).GetCountry(getCountryRequest).Body.GetCountryResult;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		GetCityResponse GeoIPCheckerSoap.GetCity(GetCityRequest request)
		{
			return base.Channel.GetCity(request);
		}

		public string GetCity(string email, string Password, string IP, string ReturnWhat)
		{
			GetCityRequest getCityRequest = new GetCityRequest();
			getCityRequest.Body = new GetCityRequestBody();
			getCityRequest.Body.email = email;
			getCityRequest.Body.Password = Password;
			getCityRequest.Body.IP = IP;
			getCityRequest.Body.ReturnWhat = ReturnWhat;
			return ((GeoIPCheckerSoap)this).GetCity(getCityRequest).Body.GetCityResult;
		}
	}

	[GeneratedCode("System.ServiceModel", "3.0.0.0")]
	[ServiceContract(ConfigurationName = "Geo.IPChecker.GeoIPCheckerSoap")]
	public interface GeoIPCheckerSoap
	{
		[OperationContract(ReplyAction = "*", Action = "http://tempuri.org/GetCountry")]
		GetCountryResponse GetCountry(GetCountryRequest request);

		[OperationContract(ReplyAction = "*", Action = "http://tempuri.org/GetCity")]
		GetCityResponse GetCity(GetCityRequest request);
	}
}

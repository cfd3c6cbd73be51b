/*
 * Wraps the SSO WCF service contract in typed client methods for the admin console, builds the
 * net.tcp channel itself, and turns service errors into return values. The base class reads the
 * endpoint address under the key from GetClientConnAddrKey, takes its status texts from the Msg_
 * overrides, and gets proxies from CreateChannel. Each public method gives Call two lambdas. The
 * first invokes one proxy operation and stores the result in a local. The second rethrows
 * communication failures as CommunicationException("Connection Error") and otherwise yields null,
 * an empty string or a response with ResultCodes.Error. Within this class, LoginToConsole is where
 * an authParams array is built; the methods that take authParams also turn a
 * FaultException<BaseResponse> into an error response.
 */
using Dorlevel.Framework.Service.Client;
using Dorlevel.Framework.SsoService.SsoContracts.DTO;
using Dorlevel.Framework.SsoService.SsoContracts.Interfaces;
using Dorlevel.Framework.SsoService.SsoContracts.Request;
using Dorlevel.Framework.SsoService.SsoContracts.Request.Updater;
using Dorlevel.Framework.SsoService.SsoContracts.Response;
using Dorlevel.Framework.SsoService.SsoContracts.Response.Updater;
using Dorlevel.Framework.SsoService.SsoContracts.Settings;
using Dorlevel.Framework.Utils.Extensions;
using Dorlevel.Services.SsoAdminConsole.Extensions;
using Dorlevel.Framework.SsoService.SsoContracts.Enums;
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using Dorlevel.Framework.SsoService.SsoContracts.DTO.Updater;

namespace Dorlevel.Services.SsoAdminConsole.Config
{
    /// <summary>
    /// The class passes itself as the second generic argument to NWcfClientConnectBase, next to the
    /// ISsoServiceImpl contract. It declares no fields, so any connection state belongs to the base
    /// class.
    /// </summary>
    public class SsoClient : NWcfClientConnectBase<ISsoServiceImpl, SsoClient>
    {
        /// <summary>
        /// The same literal is also written into Msg_EndPointNotFoundException, so renaming the
        /// configuration key means editing both places.
        /// </summary>
        protected override string GetClientConnAddrKey()
        {
            return "SsoServiceAddr";
        }

        /// <summary>
        /// Formats the key into placeholder {0}, so the message names the exact entry that is
        /// missing from the configuration file.
        /// </summary>
        protected override string Msg_EndPointNotFoundException()
        {
            return string.Format("'{0}' anahtarlı SSO servisi bağlantı noktası bilgisi konfigurasyon dosyasında bulunamadı.", "SsoServiceAddr");
        }

        /// <summary>
        /// Fixed status text for the closing state; the closed and faulted overrides below likewise
        /// return constant strings and take no arguments.
        /// </summary>
        protected override string Msg_ServiceClosing()
        {
            return "SSO servis bağlantısı kapatılıyor...";
        }

        protected override string Msg_ServiceClosed()
        {
            return "SSO servis bağlantısı kapatıldı.";
        }

        protected override string Msg_ServiceFaulted()
        {
            return "SSO servis bağlantısında hata..";
        }

        /// <summary>
        /// Builds a new ChannelFactory and proxy for the given address on each call. The binding
        /// lifts buffer and message limits to Int32.MaxValue and sets ReceiveTimeout to
        /// TimeSpan.MaxValue, so large user, license or settings payloads are not rejected by WCF's
        /// default size quotas. The security mode comes from WcfSecurityMode in the base class.
        /// </summary>
        protected override ISsoServiceImpl CreateChannel(string addr, TimeSpan? operationTimeout)
        {
            var binding = new NetTcpBinding(WcfSecurityMode())
            {
                ReceiveTimeout = TimeSpan.MaxValue,
                MaxBufferPoolSize = Int32.MaxValue,
                MaxBufferSize = Int32.MaxValue,
                MaxReceivedMessageSize = Int32.MaxValue,
                PortSharingEnabled = true,
            };
            // Reader quotas bound what the XML reader accepts while deserializing. Every limit is
            // raised to Int32.MaxValue so long strings, large arrays and deeply nested DTOs can be
            // read.
            var quotas = new System.Xml.XmlDictionaryReaderQuotas
            {
                MaxStringContentLength = Int32.MaxValue,
                MaxArrayLength = Int32.MaxValue,
                MaxBytesPerRead = Int32.MaxValue,
                MaxDepth = Int32.MaxValue,
                MaxNameTableCharCount = Int32.MaxValue
            };

            // Assigns the quotas through reflection by property name. If GetProperty found no
            // ReaderQuotas property it would return null, and the SetValue call would then throw
            // NullReferenceException.
            binding.GetType().GetProperty("ReaderQuotas").SetValue(binding, quotas, null);

            var cf = new ChannelFactory<ISsoServiceImpl>(binding, new EndpointAddress(addr));

            // MaxItemsInObjectGraph is a per-operation serializer setting, not part of the
            // binding, so every operation in the contract description is visited. Operations
            // without a DataContractSerializerOperationBehavior are left as they are.
            foreach (OperationDescription op in cf.Endpoint.Contract.Operations)
            {
                var dataContractBehavior =
                   op.Behaviors.Find<DataContractSerializerOperationBehavior>();
                if (dataContractBehavior != null)
                {
                    dataContractBehavior.MaxItemsInObjectGraph = int.MaxValue;
                }
            }

            // The behaviors are adjusted before CreateChannel because creating a channel opens the
            // factory, and its description is in use from that point.
            var ch = cf.CreateChannel();
            // The timeout is set on the channel through IContextChannel only when operationTimeout
            // passes the Assigned check. Otherwise the binding's default send timeout governs each
            // operation.
            if (operationTimeout.Assigned()) ((IContextChannel)ch).OperationTimeout = operationTimeout.Value;
            return ch;
        }

        #region Service wrap

        /// <summary>
        /// Returns the LicencedApps array from the response. Any other error makes the method
        /// return null, which callers cannot tell apart from a service that returned a null array.
        /// Communication failures leave the method as a CommunicationException whose InnerException
        /// is the original error.
        /// </summary>
        public LicencedAppDTO[] GetLicencedApplications()
        {
            LicencedAppDTO[] licencedAppDtos = null;

            // The local is only written when the proxy call completes. If that call throws, the
            // local keeps its starting null, and the error lambda also sets it to null explicitly.
            Call(proxy => { licencedAppDtos = proxy.GetLicencedApplications().LicencedApps; },
                 error =>
                 {
                     licencedAppDtos = null;
                     // The wrapping gives callers one exception type with the fixed message
                     // "Connection Error"; the original exception stays reachable through
                     // InnerException.
                     if (error.IsCommunicationException())
                         throw new CommunicationException("Connection Error", error);
                 });

            return licencedAppDtos;
        }

        /// <summary>
        /// Same null-on-error pattern as GetLicencedApplications, reading the Logins array from the
        /// GetLogins response.
        /// </summary>
        public LoginDTO[] GetLogins()
        {
            LoginDTO[] loginDtos = null;
            Call(proxy => { loginDtos = proxy.GetLogins().Logins; },
                error =>
                {
                    loginDtos = null;
                    if (error.IsCommunicationException())
                        throw new CommunicationException("Connection Error", error);

                });

            return loginDtos;
        }

        /// <summary>
        /// Packs the three identifiers into a RemoveLoginRequest. Unlike the array getters, a
        /// non-communication error becomes a BaseResponse with ResultCodes.Error and the
        /// exception's message, so the caller receives an error object instead of null.
        /// </summary>
        public BaseResponse RemoveLogin(string uId, int pid, int appId)
        {
            BaseResponse response = null;
            Call(proxy => response = proxy.RemoveLogin(new RemoveLoginRequest
            {
                UId = uId,
                Pid = pid,
                AppId = appId
            }),
            error =>
            {
                // The communication check runs before the error response is built, so a connection
                // failure is thrown and never returned as a response.
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);

                response = new BaseResponse
                {
                    ResultCode = ResultCodes.Error,
                    ResultMessage = error.Message
                };
            });

            return response;
        }

        /// <summary>
        /// Sends userId in a GetUserApplicationsRequest and returns its AppUsers array, or null on
        /// a non-communication error.
        /// </summary>
        public SsoAppUserDTO[] GetUserApplications(int userId)
        {
            SsoAppUserDTO[] ssoAppUserDtos = null;

            Call(proxy => { ssoAppUserDtos = proxy.GetUserApplications(new GetUserApplicationsRequest { UserId = userId }).AppUsers; },
                error =>
                {
                    ssoAppUserDtos = null;
                    if (error.IsCommunicationException())
                        throw new CommunicationException("Connection Error", error);
                });
            return ssoAppUserDtos;
        }

        /// <summary>
        /// Calls GetServiceConfiguration and keeps only its ServiceSettings part. The rest of the
        /// response, including its result code and message, is dropped, so an unsuccessful service
        /// result still returns whatever ServiceSettings holds.
        /// </summary>
        public ServiceSettings GetServiceSettings()
        {
            ServiceSettings serviceSettings = null;

            Call(proxy =>
            {
                var response = proxy.GetServiceConfiguration();
                serviceSettings = response.ServiceSettings;
            },
            error =>
            {
                serviceSettings = null;
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);
            });

            return serviceSettings;
        }

        /// <summary>
        /// Unlike most methods here, response starts as an empty GetServiceSettingsResponse rather
        /// than null. If neither lambda assigns it, the caller gets an object with default fields.
        /// The DTO is sent through SaveServiceConfiguration wrapped in a SaveAppSettingsRequest.
        /// </summary>
        public GetServiceSettingsResponse SaveServiceSettings(SsoAppSettingsDTO dto)
        {
            var response = new GetServiceSettingsResponse();
            Call(proxy => { response = proxy.SaveServiceConfiguration(new SaveAppSettingsRequest { AppSettingsDTO = dto }); },
                 error =>
                 {
                     if (error.IsCommunicationException())
                         throw new CommunicationException("Connection Error", error);
                     response = new GetServiceSettingsResponse
                     {
                         ResultCode = ResultCodes.Error,
                         ResultMessage = error.Message
                     };
                 });

            return response;
        }

        /// <summary>
        /// Sends the DTO in a SaveUserRequest, with the caller's authParams as a separate argument.
        /// Errors are sorted in three steps. A FaultException&lt;BaseResponse&gt; with a Detail
        /// becomes an error response carrying Detail.ResultMessage. Otherwise a communication error
        /// is rethrown. Anything else becomes an error response with the exception's own message.
        /// </summary>
        public SaveUserResponse SaveUser(SsoUserDTO dto, object[] authParams)
        {
            SaveUserResponse response = null;
            Call(
                proxy => { response = proxy.SaveUser(new SaveUserRequest { SsoUser = dto }, authParams); },
                error =>
                {
                    // The typed-fault test comes before the communication test. A fault with
                    // details is therefore returned as an error response before the communication
                    // check can rethrow it, even though FaultException derives from
                    // CommunicationException.
                    var fex = error as FaultException<BaseResponse>;
                    // A typed fault whose Detail is null falls to the else branch, where it is
                    // handled like any other exception.
                    if (fex != null && fex.Detail != null)
                    {
                        response = new SaveUserResponse
                        {
                            ResultCode = ResultCodes.Error,
                            ResultMessage = fex.Detail.ResultMessage
                        };
                    }
                    else
                    {

                        if (error.IsCommunicationException())
                            throw new CommunicationException("Connection Error", error);

                        response = new SaveUserResponse
                        {
                            ResultCode = ResultCodes.Error,
                            ResultMessage = error.Message
                        };
                    }
                });

            return response;
        }

        /// <summary>
        /// Parameterless overload: returns the SsoUsers array from GetSsoUsers, or null on a
        /// non-communication error.
        /// </summary>
        public SsoUserDTO[] GetSsoUsers()
        {
            SsoUserDTO[] ssoUserDtos = null;
            Call(proxy => { ssoUserDtos = proxy.GetSsoUsers().SsoUsers; },
                             error =>
                             {
                                 ssoUserDtos = null;
                                 if (error.IsCommunicationException())
                                     throw new CommunicationException("Connection Error", error);
                             });

            return ssoUserDtos;
        }

        /// <summary>
        /// Sends the ids in a GetSsoUsersRequest to the separate GetSsoUsersByIds operation. A null
        /// or empty ssoUserIds array is forwarded as given, and the service's answer decides the
        /// result.
        /// </summary>
        public SsoUserDTO[] GetSsoUsers(int[] ssoUserIds)
        {
            SsoUserDTO[] ssoUserDtos = null;
            Call(proxy => { ssoUserDtos = proxy.GetSsoUsersByIds(new GetSsoUsersRequest { SsoUserIds = ssoUserIds }).SsoUsers; },
                error =>
                {
                    if (error.IsCommunicationException())
                        throw new CommunicationException("Connection Error", error);
                    ssoUserDtos = null;
                });

            return ssoUserDtos;
        }

        /// <summary>
        /// Maps password to NewPassword and sends it with userId and authParams. Errors follow the
        /// same three steps as SaveUser: typed fault detail first, then rethrow on communication
        /// failure, then the exception message.
        /// </summary>
        public ChangePasswordResponse ChangeUserPassword(int userId, string password, object[] authParams)
        {
            ChangePasswordResponse response = null;

            Call(proxy =>
            {
                response = proxy.ChangeUserPassword(new ChangeUserPasswordRequest
                {
                    NewPassword = password,
                    UserId = userId
                }, authParams);
            }, error =>
            {
                var fex = error as FaultException<BaseResponse>;
                if (fex != null && fex.Detail != null)
                {
                    response = new ChangePasswordResponse
                    {
                        ResultCode = ResultCodes.Error,
                        ResultMessage = fex.Detail.ResultMessage
                    };
                }
                else
                {

                    if (error.IsCommunicationException())
                        throw new CommunicationException("Connection Error", error);

                    response = new ChangePasswordResponse
                    {
                        ResultCode = ResultCodes.Error,
                        ResultMessage = error.Message
                    };
                }
            });
            return response;
        }

        /// <summary>
        /// Returns the AppUsers array from GetAppUsers, or null. It uses the same DTO type as
        /// GetUserApplications but does not filter by user.
        /// </summary>
        public SsoAppUserDTO[] GetAppUsers()
        {
            SsoAppUserDTO[] ssoAppUserDtos = null;

            Call(proxy =>
            {
                ssoAppUserDtos = proxy.GetAppUsers().AppUsers;
            },
            (error) =>
            {
                ssoAppUserDtos = null;
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);
            });

            return ssoAppUserDtos;
        }

        /// <summary>
        /// Asks for the local users of one application and returns the AppAuthInfoDTOs array, or
        /// null on a non-communication error.
        /// </summary>
        public AppAuthInfoDTO[] GetAppLocalUsers(int appId)
        {
            AppAuthInfoDTO[] appAuthInfoDtos = null;

            Call(proxy =>
            {
                appAuthInfoDtos = proxy.GetAppLocalUsers(new GetAppLocalUsersRequest { AppId = appId }).AppAuthInfoDTOs;
            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);
                appAuthInfoDtos = null;
            });

            return appAuthInfoDtos;
        }

        /// <summary>
        /// Reuses GetAppLocalUsersRequest as the request type but calls the GetAppLocalUserGroups
        /// operation, returning the same AppAuthInfoDTO element type.
        /// </summary>
        public AppAuthInfoDTO[] GetAppLocalUserGroups(int appId)
        {
            AppAuthInfoDTO[] appAuthInfoDtos = null;

            Call(proxy =>
            {
                appAuthInfoDtos = proxy.GetAppLocalUserGroups(new GetAppLocalUsersRequest { AppId = appId }).AppAuthInfoDTOs;
            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);
                appAuthInfoDtos = null;
            });

            return appAuthInfoDtos;
        }

        /// <summary>
        /// Returns the whole response object. Unlike the neighbouring response-returning methods, a
        /// non-communication error yields null and not an error response, so callers must check for
        /// null before reading ResultCode.
        /// </summary>
        public GetAppAuthorizationInfoResponse GetAppAuthorizationInfo(int appId, int userId)
        {
            GetAppAuthorizationInfoResponse response = null;

            Call(proxy =>
            {
                response = proxy.GetAppAuthorizationInfo(new GetAppAuthorizationInfoRequest
                {
                    AppId = appId,
                    UserId = userId
                });
            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);
                response = null;
            });

            return response;
        }

        /// <summary>
        /// Sends the KullanpDTO array together with appId. A non-communication error becomes a
        /// BaseResponse with ResultCodes.Error.
        /// </summary>
        public BaseResponse AddAppAuthorizationInfo(KullanpDTO[] kullanpDtos, int appId)
        {
            BaseResponse response = null;

            Call(proxy =>
            {
                response = proxy.AddAppAuthorizationInfo(new AddAppAuthorizationInfoRequest
                {
                    AppId = appId,
                    KullanpDtos = kullanpDtos
                });
            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);
                response = new BaseResponse
                {
                    ResultCode = ResultCodes.Error,
                    ResultMessage = error.Message
                };
            });

            return response;
        }

        /// <summary>
        /// Copies the arguments into the request fields. emailAdres goes to EmailAdress, Kartseri
        /// to CardId, and the two flags to SirketAdmin and LimitedInternetUser. The other fields
        /// keep their names.
        /// </summary>
        public BaseResponse ChangeAppAuthorizationInfo(KullanpDTO[] kullanpDtos, int appId, bool sirketAdmin, bool limitedInternetUser, string emailAdres, string groupCode, string Kartseri)
        {
            BaseResponse response = null;

            Call(proxy =>
            {
                response = proxy.ChangeAppAuthorizationInfo(new ChanegeAppAuthorizationInfoRequest
                {
                    AppId = appId,
                    KullanpDtos = kullanpDtos,
                    EmailAdress = emailAdres,
                    GroupCode = groupCode,
                    LimitedInternetUser = limitedInternetUser,
                    SirketAdmin = sirketAdmin,
                    CardId = Kartseri
                });
            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);
                response = new BaseResponse
                {
                    ResultCode = ResultCodes.Error,
                    ResultMessage = error.Message
                };
            });

            return response;
        }

        /// <summary>
        /// Passes all seven values as separate positional arguments, not as a request object. Keep
        /// the argument order in line with the contract's CopyUserRights signature when changing
        /// either side.
        /// </summary>
        public BaseResponse CopyUserRights(int appId, int SourceUserId, int TargetUserId, string SourceBranch, string TargetBranch, bool isUser, string Sirket)
        {
            BaseResponse response = null;

            Call(proxy =>
            {
                response = proxy.CopyUserRights(appId, SourceUserId, TargetUserId, SourceBranch, TargetBranch, isUser, Sirket);
            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);
                response = new BaseResponse
                {
                    ResultCode = ResultCodes.Error,
                    ResultMessage = error.Message
                };
            });

            return response;
        }

        /// <summary>
        /// Forwards dbOperation unchanged with the group, the application DTO and company. What
        /// each DbOperation value does is decided by the service.
        /// </summary>
        public BaseResponse SaveUserGroup(LicencedAppDTO licencedAppDTO, UserGroupDTO userGroupDto, DbOperation dbOperation, string company)
        {
            BaseResponse response = null;

            Call(proxy =>
            {
                response = proxy.SaveUserGroup(new SaveUserGroupRequest
                {
                    UserGroupDTO = userGroupDto,
                    DbOperation = dbOperation,
                    LicencedAppDto = licencedAppDTO,
                    Company = company
                });
            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);
                response = new BaseResponse
                {
                    ResultCode = ResultCodes.Error,
                    ResultMessage = error.Message
                };
            });

            return response;
        }

        /// <summary>
        /// Links the given KullanpDTO entries to ssoUserId, passing authParams alongside the
        /// request. Errors use the typed-fault-first handling of SaveUser.
        /// </summary>
        public MapUserResponse MapUser(KullanpDTO[] kullanpDtos,int ssoUserId, object[] authParams)
        {
            MapUserResponse response = null;
            Call(
                proxy =>
                {
                    response = proxy.MapUser(new MapUserRequest
                    {
                        KullanpDtos = kullanpDtos,
                        SsoUserId = ssoUserId
                    }, authParams);
                },
                error =>
                {
                    // As in SaveUser, a typed fault with Detail is turned into a response before
                    // any communication check, so such faults are returned rather than thrown.
                    var fex = error as FaultException<BaseResponse>;
                    if (fex != null && fex.Detail != null)
                    {
                        response = new MapUserResponse
                        {
                            ResultCode = ResultCodes.Error,
                            ResultMessage = fex.Detail.ResultMessage
                        };
                    }
                    else
                    {

                        if (error.IsCommunicationException())
                            throw new CommunicationException("Connection Error", error);

                        response = new MapUserResponse
                        {
                            ResultCode = ResultCodes.Error,
                            ResultMessage = error.Message
                        };
                    }
                });

            return response;
        }

        /// <summary>
        /// Like MapUser, but no SsoUserId is sent, only the KullanpDTO array. Errors use the same
        /// typed-fault-first handling.
        /// </summary>
        public CreateAndMapUserResponse CreateAndMapUser(KullanpDTO[] kullanpDtos, object[] authParams)
        {
            CreateAndMapUserResponse response = null;
            Call(
                proxy =>
                {
                    response = proxy.CreateAndMapUser(new CreateAndMapUserRequest
                    {
                        KullanpDtos = kullanpDtos,
                    }, authParams);
                },
                error =>
                {
                    var fex = error as FaultException<BaseResponse>;
                    if (fex != null && fex.Detail != null)
                    {
                        response = new CreateAndMapUserResponse
                        {
                            ResultCode = ResultCodes.Error,
                            ResultMessage = fex.Detail.ResultMessage
                        };
                    }
                    else
                    {

                        if (error.IsCommunicationException())
                            throw new CommunicationException("Connection Error", error);

                        response = new CreateAndMapUserResponse
                        {
                            ResultCode = ResultCodes.Error,
                            ResultMessage = error.Message
                        };
                    }
                });

            return response;
        }

        /// <summary>
        /// Assigns authParams = null first, because an out parameter must be set on every path. It
        /// stays null unless the login result is Success. The array built on success can be kept by
        /// callers to pass as authParams to SaveUser, ChangeUserPassword, MapUser, CreateAndMapUser
        /// and GetLogs.
        /// </summary>
        public LoginToConsoleResponse LoginToConsole(string username, string password, LoginType loginType, out object[] authParams)
        {
            authParams = null;
            LoginToConsoleResponse response = null;
            Call(proxy =>
            {
                response = proxy.LoginToConsole(new LoginToConsoleRequest
                {
                    Username = username,
                    LoginType = loginType,
                    Password = password
                });
            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);
                response = new LoginToConsoleResponse
                {
                    ResultCode = ResultCodes.Error,
                    ResultMessage = error.Message
                };
            });

            // response is read without a null check. This relies on one of the two lambdas having
            // assigned it whenever Call returns normally.
            if (response.ResultCode == ResultCodes.Success)
            {
                // Example: a successful login whose SsoUserDTO has Id 7 and Username "admin"
                // yields { "", 7, "admin", <that DTO's Password> }. The first slot is always
                // string.Empty. This line relies on SsoUserDTO being set whenever ResultCode is
                // Success.
                authParams = new object[] { string.Empty, response.SsoUserDTO.Id, response.SsoUserDTO.Username, response.SsoUserDTO.Password };
            }

            return response;
        }

        /// <summary>
        /// Sends the raw byte array unchanged together with the partner code and password. A
        /// non-communication error becomes an error ConvertNetInfoNssResponse.
        /// </summary>
        public ConvertNetInfoNssResponse ConvertNetInfoNss(byte[] netInfoNss, string partnerCode, string partnerPassword)
        {
            ConvertNetInfoNssResponse response = null;

            Call(proxy => {
                response = proxy.ConvertNetInfoNss(new ConvertNetInfoNssRequest
                {
                    NetInfoNss = netInfoNss,
                    PartnerCode = partnerCode,
                    PartnerPassword = partnerPassword
                });
            }, error => {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);
                response = new ConvertNetInfoNssResponse
                {
                    ResultCode = ResultCodes.Error,
                    ResultMessage = error.Message
                };
            });
            return response;
        }

        /// <summary>
        /// Wraps the DTO in a GetNewLicenseRequest for the contract's GetNewLicense operation and
        /// returns the plain BaseResponse.
        /// </summary>
        public BaseResponse GetNewLicence(NewLicenseDTO newLicenseDTO)
        {
            BaseResponse response = null;

            Call(proxy =>
            {
                response = proxy.GetNewLicense(new GetNewLicenseRequest
                {
                    NewLicenseDTO = newLicenseDTO,
                });
            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);
                response = new BaseResponse
                {
                    ResultCode = ResultCodes.Error,
                    ResultMessage = error.Message
                };
            });

            return response;
        }

        /// <summary>
        /// Sends userId and the enabled flag in one request; both enabling and disabling go through
        /// this operation.
        /// </summary>
        public BaseResponse ChangeUserState(int userId, bool enabled)
        {
            BaseResponse response = null;

            Call(proxy =>
            {
                response = proxy.ChangeUserState(new ChangeUserStateRequest
                {
                    UserId = userId,
                    Enabled = enabled
                });
            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);
                response = new BaseResponse
                {
                    ResultCode = ResultCodes.Error,
                    ResultMessage = error.Message
                };
            });

            return response;
        }

        /// <summary>
        /// Returns the string the service produces. A non-communication error resets it to
        /// string.Empty, which is also its starting value, so callers cannot tell a failure from an
        /// empty result. If the service itself returns null, null is returned.
        /// </summary>
        public string CreateDbUserForApp(int appId)
        {
            string response = string.Empty;

            Call(proxy =>
            {
                response = proxy.CreateDbUserForApp(appId);
            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);

                response = string.Empty;
            });

            return response;
        }

        /// <summary>
        /// Sends the customer code with the partner credentials and returns the full response, or
        /// an error response built from the exception message.
        /// </summary>
        public GetCustomerLicensesResponse GetCustomerLicenses(string customerCode, string partnerCode, string partnerPassword)
        {
            GetCustomerLicensesResponse response = null;

            Call(proxy =>
            {
                response = proxy.GetCustomerLicenses(new GetCustomerLicensesRequest
                {
                    CustomerCode = customerCode,
                    PartnerCode = partnerCode,
                    PartnerPassword = partnerPassword
                });
            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);
                response = new GetCustomerLicensesResponse
                {
                    ResultCode = ResultCodes.Error,
                    ResultMessage = error.Message
                };
            });

            return response;
        }

        /// <summary>
        /// Passes the packages string directly to the contract's GetLicences operation, not inside
        /// a request object.
        /// </summary>
        public GetLicensesResponse GetLicenses(string packages)
        {
            GetLicensesResponse response = null;

            Call(proxy =>
            {
                response = proxy.GetLicences(packages);
            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);
                response = new GetLicensesResponse
                {
                    ResultCode = ResultCodes.Error,
                    ResultMessage = error.Message
                };
            });

            return response;
        }

        /// <summary>
        /// installMasId is a long here, unlike the int identifiers used elsewhere in this class. It
        /// is sent with the partner credentials in a GetExistingLicenceRequest.
        /// </summary>
        public BaseResponse GetExistingLicence(long installMasId, string partnerCode, string partnerPassword)
        {
            BaseResponse response = null;

            Call(proxy =>
            {
                response = proxy.GetExistingLicence(new GetExistingLicenceRequest
                {
                    InstallMasId = installMasId,
                    PartnerCode = partnerCode,
                    PartnerPassword = partnerPassword
                });
            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);
                response = new BaseResponse
                {
                    ResultCode = ResultCodes.Error,
                    ResultMessage = error.Message
                };
            });

            return response;
        }

        /// <summary>
        /// Calls the contract with four positional arguments in the order appId, sirket,
        /// branchCode, dorlevelUserId, and returns the response or an error response.
        /// </summary>
        public GetModulProgramRightsResponse GetModulProgramRights(int appId, string sirket, string branchCode, int dorlevelUserId)
        {
            GetModulProgramRightsResponse response = null;

            Call(proxy =>
            {
                response = proxy.GetModulProgramRights(appId,
                                                       sirket,
                                                       branchCode,
                                                       dorlevelUserId);
            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);

                response = new GetModulProgramRightsResponse
                {
                    ResultCode = ResultCodes.Error,
                    ResultMessage = error.Message
                };
            });

            return response;
        }

        /// <summary>
        /// Returns the UserGroups array for the application, sirket and branchCode, or null on a
        /// non-communication error.
        /// </summary>
        public UserGroupDTO[] GetUserGroups(int appId, string sirket, string branchCode)
        {
            UserGroupDTO[] UserGroupDTOs = null;

            Call(proxy =>
            {
                UserGroupDTOs = proxy.GetUserGroups(appId, sirket, branchCode).UserGroups;
            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);

                UserGroupDTOs = null;
            });

            return UserGroupDTOs;
        }

        /// <summary>
        /// The four identifying values travel as positional arguments, while the two rights arrays
        /// travel inside the SaveUserRightsRequest. Either array is forwarded as given, including
        /// null.
        /// </summary>
        public BaseResponse SaveUserRights(int appId, string sirket, string branchCode, int dorlevelUserId, ModulRightDTO[] modulRightDtos, ProgramRightDTO[] programRightDtos)
        {
            BaseResponse baseResponse = null;

            Call(proxy =>
            {
                baseResponse = proxy.SaveUserRights(appId,
                                                    sirket,
                                                    branchCode,
                                                    dorlevelUserId,
                                                    new SaveUserRightsRequest
                                                    {
                                                        ModulRightDTOs = modulRightDtos,
                                                        ProgramRightDTOs = programRightDtos
                                                    });
            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);

                baseResponse = new BaseResponse
                {
                    ResultCode = ResultCodes.Error,
                    ResultMessage = error.Message
                };
            });

            return baseResponse;
        }

        /// <summary>
        /// Calls the contract's ListLicenseDatabases operation under a shorter client-side name.
        /// </summary>
        public ListDatabasesResponse ListDatabases()
        {
            ListDatabasesResponse response = null;

            Call(proxy =>
            {
                response = proxy.ListLicenseDatabases();
            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);

                response = new ListDatabasesResponse
                {
                    ResultCode = ResultCodes.Error,
                    ResultMessage = error.Message
                };
            });

            return response;
        }

        /// <summary>
        /// Forwards sourceDb unchanged. A value taken from a ListDatabases result is the kind of
        /// name this parameter carries.
        /// </summary>
        public BaseResponse CopyLicenses(string sourceDb)
        {
            BaseResponse response = null;

            Call(proxy =>
            {
                response = proxy.CopyLicenses(sourceDb);
            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);

                response = new BaseResponse
                {
                    ResultCode = ResultCodes.Error,
                    ResultMessage = error.Message
                };
            });

            return response;
        }

        /// <summary>
        /// Calls GetDorlevelRegistryList and returns its response, or an error response with the
        /// exception message.
        /// </summary>
        public GetDorlevelRegistryResponse GetDorlevelRegistry()
        {
            GetDorlevelRegistryResponse response = null;
            Call(proxy =>
            {
                response = proxy.GetDorlevelRegistryList();
            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);

                response = new GetDorlevelRegistryResponse
                {
                    ResultCode = ResultCodes.Error,
                    ResultMessage = error.Message
                };
            });

            return response;
        }

        /// <summary>
        /// Reduces the ping to a bool. A Success result code gives true. A non-communication error
        /// produces an error response and so false. A communication failure is thrown instead of
        /// returning false.
        /// </summary>
        public bool Ping()
        {
            BaseResponse response = null;
            Call(proxy =>
            {
                response = proxy.Ping();
            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);

                response = new BaseResponse
                {
                    ResultCode = ResultCodes.Error,
                    ResultMessage = error.Message
                };
            });

            // The result message is dropped here, so callers that need the reason for a false
            // result must call the service another way.
            return response.ResultCode == ResultCodes.Success;
        }

        /// <summary>
        /// Same bool reduction as Ping, applied to InitializeLicenseManager. Any result code other
        /// than Success, including a synthesized error response, returns false.
        /// </summary>
        public bool InitializeLicenseManager()
        {
            BaseResponse response = null;
            Call(proxy =>
            {
                response = proxy.InitializeLicenseManager();
            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);

                response = new BaseResponse
                {
                    ResultCode = ResultCodes.Error,
                    ResultMessage = error.Message
                };
            });

            return response.ResultCode == ResultCodes.Success;
        }

        /// <summary>
        /// The connection string is only forwarded; the test runs on the service side, and the
        /// outcome comes back as the BaseResponse.
        /// </summary>
        public BaseResponse TestConnectionString(string connectionString)
        {
            BaseResponse response = null;

            Call(proxy =>
            {
                response = proxy.TestConnectionString(connectionString);
            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);

                response = new BaseResponse
                {
                    ResultCode = ResultCodes.Error,
                    ResultMessage = error.Message
                };
            });

            return response;
        }

        /// <summary>
        /// Sends appId and the connection string to ChangeAppConnectionString. This is a different
        /// contract operation from the one used by UpdateAppConnectionString below.
        /// </summary>
        public BaseResponse ChangeAppConnectionString(int appId, string connectionString)
        {
            BaseResponse response = null;

            Call(proxy =>
            {
                response = proxy.ChangeAppConnectionString(new ChangeAppConnectionStringRequest
                {
                    AppId = appId,
                    ConnectionString = connectionString
                });
            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);

                response = new BaseResponse
                {
                    ResultCode = ResultCodes.Error,
                    ResultMessage = error.Message
                };
            });

            return response;
        }

        /// <summary>
        /// Returns the Installs array for packageId, or null when a non-communication error occurs.
        /// </summary>
        public PackageInstallDTO[] GetPackageInstalls(int packageId)
        {
            PackageInstallDTO[] packageInstallDtos = null;

            Call(proxy =>
            {
                packageInstallDtos = proxy.GetPackageInstalls(new GetPackageInstallsRequest
                {
                    PackageId = packageId
                }).Installs;
            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);
                packageInstallDtos = null;
            });

            return packageInstallDtos;
        }

        /// <summary>
        /// Calls the contract's singular RemoveInstallation operation with packageId and machineKey
        /// as positional arguments.
        /// </summary>
        public BaseResponse RemoveInstallations(int packageId, string machineKey)
        {
            BaseResponse response = null;

            Call(proxy =>
            {
                response = proxy.RemoveInstallation(packageId, machineKey);
            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);

                response = new BaseResponse
                {
                    ResultCode = ResultCodes.Error,
                    ResultMessage = error.Message
                };
            });

            return response;
        }

        /// <summary>
        /// Reports the outcome through a bool and two out parameters, both set to null first so
        /// every path leaves them assigned. Example: a Success response with Version "2.1" returns
        /// true with version "2.1" and errorMessage null. An Error response returns false with
        /// version null and errorMessage set to the response's ResultMessage.
        /// </summary>
        public bool CheckVersion(string customerNo, int packageId, out string version, out string errorMessage)
        {
            version = null;
            errorMessage = null;
            CheckVersionResponse response = null;

            // If the error lambda's CommunicationException propagates out of Call, it is caught
            // below. The method then returns false with errorMessage "Connection Error" instead of
            // throwing, unlike most methods here.
            try
            {
                Call(proxy =>
                {
                    response = proxy.CheckVersion(new CheckVersionRequest
                    {
                        CustomerId = customerNo,
                        PackageId = packageId
                    });
                }, error =>
                {
                    if (error.IsCommunicationException())
                        throw new CommunicationException("Connection Error", error);

                    response = new CheckVersionResponse
                    {
                        ResultCode = ResultCodes.Error,
                        ResultMessage = error.Message
                    };
                });

                // response is read without a null check. A NullReferenceException here would also
                // be caught below and reported through errorMessage.
                if (response.ResultCode == ResultCodes.Success)
                {
                    version = response.Version;
                    return true;
                }

                errorMessage = response.ResultMessage;
                return false;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Returns the response and also copies its ResultMessage into errorMessage. Exceptions
        /// caught by the try block are turned into a synthesized error response.
        /// </summary>
        public UpgradeVersionResponse UpgradeVersion(int packageId, out string errorMessage)
        {
            errorMessage = null;
            UpgradeVersionResponse response = null;

            try
            {
                Call(proxy =>
                {
                    response = proxy.UpgradeVersion(new UpgradeVersionRequest
                    {
                        PackageId = packageId
                    });
                }, error =>
                {
                    if (error.IsCommunicationException())
                        throw new CommunicationException("Connection Error", error);

                    response = new UpgradeVersionResponse
                    {
                        ResultCode = ResultCodes.Error,
                        ResultMessage = error.Message
                    };
                });

                // errorMessage is copied whatever the result code, so it can be non-null even when
                // the upgrade succeeded.
                errorMessage = response.ResultMessage;
                return response;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;

                // The caught exception's message is placed both in errorMessage and in the
                // returned response, so callers can read either one.
                return new UpgradeVersionResponse
                {
                    ResultCode = ResultCodes.Error,
                    ResultMessage = errorMessage
                };
            }
        }

        /// <summary>
        /// Sends a single KullanpDTO as the lookup value and returns the matching KullanpDtos
        /// array, or null on a non-communication error.
        /// </summary>
        public KullanpDTO[] GetAppLocalUser(KullanpDTO kullanpDTO)
        {
            KullanpDTO[] kullanpDtos = null;

            Call(proxy =>
            {
                kullanpDtos = proxy.GetAppLocalUser(new GetAppLocalUserRequest
                {
                    KullanpDTO = kullanpDTO
                }).KullanpDtos;
            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);
                kullanpDtos = null;
            });

            return kullanpDtos;
        }

        /// <summary>
        /// branchCode is an int here, unlike the string branch codes of GetModulProgramRights and
        /// GetUserGroups. authParams travels next to the request, and errors use the
        /// typed-fault-first handling of SaveUser.
        /// </summary>
        public GetLogsResponse GetLogs(int appId, string company, int branchCode, object[] authParams)
        {
            GetLogsResponse response = null;
            Call(proxy =>
            {
                response =
                    proxy.GetLogs(
                        new GetLogsRequest
                        {
                            AppId = appId,
                            BranchCode = branchCode,
                            Company = company
                        }, authParams);
            }, error =>
            {
                // A fault carrying a BaseResponse detail is reported through its ResultMessage
                // before any communication check runs.
                var fex = error as FaultException<BaseResponse>;
                if (fex != null && fex.Detail != null)
                {
                    response = new GetLogsResponse
                    {
                        ResultCode = ResultCodes.Error,
                        ResultMessage = fex.Detail.ResultMessage
                    };
                }
                else
                {

                    if (error.IsCommunicationException())
                        throw new CommunicationException("Connection Error", error);

                    response = new GetLogsResponse
                    {
                        ResultCode = ResultCodes.Error,
                        ResultMessage = error.Message
                    };
                }
            });

            return response;
        }

        /// <summary>
        /// Reads the contract expiry information without arguments and returns the response or an
        /// error response.
        /// </summary>
        public GetContractExpireDateResponse GetContractExpireDate()
        {
            GetContractExpireDateResponse response = null;

            Call(proxy=>
                     {
                         response = proxy.GetContractExpireDate();
                     },
                 error=>
                     {
                         if (error.IsCommunicationException())
                             throw new CommunicationException("Connection Error", error);

                         response = new GetContractExpireDateResponse
                                        {
                                            ResultCode = ResultCodes.Error,
                                            ResultMessage = error.Message
                                        };
                     });

            return response;
        }

        /// <summary>
        /// Triggers the update operation and returns the same response type as
        /// GetContractExpireDate, so callers can read the result the same way after an update.
        /// </summary>
        public GetContractExpireDateResponse UpdateContractExpireDate()
        {
            GetContractExpireDateResponse response = null;

            Call(proxy =>
            {
                response = proxy.UpdateContractExpireDate();
            },
                 error =>
                 {
                     if (error.IsCommunicationException())
                         throw new CommunicationException("Connection Error", error);

                     response = new GetContractExpireDateResponse
                                    {
                                        ResultCode = ResultCodes.Error,
                                        ResultMessage = error.Message
                                    };
                 });

            return response;
        }

        /// <summary>
        /// Wraps userId in a DeleteSsoUserRequest. A non-communication error becomes a BaseResponse
        /// with ResultCodes.Error.
        /// </summary>
        public BaseResponse DeleteSsoUser(int userId)
        {
            BaseResponse response = null;

            Call(proxy=>{
                response = proxy.DeleteSsoUser(new DeleteSsoUserRequest
                                                   {
                                                       UserId = userId
                                                   });
            },error=>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);

                response = new BaseResponse
                               {
                                   ResultCode = ResultCodes.Error,
                                   ResultMessage = error.Message
                               };
            });

            return response;
        }

        /// <summary>
        /// Both ids are nullable and forwarded as they are, so a null appId or subAppId is sent as
        /// null. How null is interpreted is up to the service.
        /// </summary>
        public GetAppSettingsResponse GetAppSettings(int? appId, int? subAppId)
        {
            GetAppSettingsResponse response = null;
            Call(proxy =>
            {
                response = proxy.GetAppSettings(new GetAppSettingsRequest
                {
                    AppId = appId,
                    SubAppId = subAppId
                });
            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);

                response = new GetAppSettingsResponse
                {
                    ResultCode = ResultCodes.Error,
                    ResultMessage = error.Message
                };
            });

            return response;
        }

        /// <summary>
        /// Wraps the ids and the settings string in an SsoAppSettingsDTO. It uses the same
        /// SaveAppSettingsRequest type as SaveServiceSettings but calls the SaveAppSettings
        /// operation and returns SaveAppSettingsResponse.
        /// </summary>
        public SaveAppSettingsResponse SaveAppSettings(int? appId,int?subAppId, string settings)
        {
            SaveAppSettingsResponse response = null;
            Call(proxy =>
            {
                response = proxy.SaveAppSettings(new SaveAppSettingsRequest
                {
                    AppSettingsDTO = new SsoAppSettingsDTO
                    {
                        AppId = appId,
                        SubAppId = subAppId,
                        Settings = settings
                    }
                });
            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);

                response = new SaveAppSettingsResponse
                {
                    ResultCode = ResultCodes.Error,
                    ResultMessage = error.Message
                };
            });

            return response;
        }

        /// <summary>
        /// Returns every application's settings in one response, or an error response built from
        /// the exception message.
        /// </summary>
        public GetAllAppSettingsResponse GetAllAppSettings()
        {
            GetAllAppSettingsResponse response = null;

            Call(proxy =>
            {
                response = proxy.GetAllAppSettings();
            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);

                response = new GetAllAppSettingsResponse
                {
                    ResultCode = ResultCodes.Error,
                    ResultMessage = error.Message
                };
            });

            return response;
        }

        /// <summary>
        /// appId is sent in the PackageId field of the request to the contract's
        /// UpdateConnectionString operation. On a non-communication error, the object returned is a
        /// GetAllAppSettingsResponse typed as BaseResponse, carrying ResultCodes.Error.
        /// </summary>
        public BaseResponse UpdateAppConnectionString(int appId, string connectionString)
        {
            BaseResponse response = null;

            Call(proxy =>
            {
                response = proxy.UpdateConnectionString(new UpdateConnectionStringRequest
                {
                    ConnectionString = connectionString,
                    PackageId = appId
                });
            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);

                response = new GetAllAppSettingsResponse
                {
                    ResultCode = ResultCodes.Error,
                    ResultMessage = error.Message
                };
            });

            return response;
        }

        /// <summary>
        /// Calls GetLicencesContent without arguments and returns the response or an error
        /// response.
        /// </summary>
        public GetLicencesContentResponse GetLicencesContent()
        {
            GetLicencesContentResponse response = null;

            Call(proxy =>
            {
                response = proxy.GetLicencesContent();
            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);

                response = new GetLicencesContentResponse
                {
                    ResultCode = ResultCodes.Error,
                    ResultMessage = error.Message 
                };
            });

            return response;
        }

        /// <summary>
        /// Sends only the user name in a RemoveUserLoginsRequest, unlike RemoveLogin, which
        /// identifies a single login by uId, pid and appId.
        /// </summary>
        public BaseResponse RemoveUserLogins(string userName)
        {
            BaseResponse response = null;
            Call(proxy =>
            {
                response = proxy.RemoveUserLogins(new RemoveUserLoginsRequest
                {
                    Username = userName
                });
            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);

                response = new BaseResponse
                {
                    ResultCode = ResultCodes.Error,
                    ResultMessage = error.Message
                };
            });

            return response;
        }

        /// <summary>
        /// Calls UpdateTime without arguments and returns the BaseResponse or an error response.
        /// </summary>
        public BaseResponse UpdateTime()
        {
            BaseResponse response = null;

            Call(proxy =>
            {
                response = proxy.UpdateTime();
            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);

                response = new BaseResponse
                {
                    ResultCode = ResultCodes.Error,
                    ResultMessage = error.Message
                };
            });

            return response;
        }

        /// <summary>
        /// appId is placed in the request's ApplicationId field, together with ssoUserId.
        /// </summary>
        public GetAppUserResponse GetAppUser(int appId, int ssoUserId)
        {
            GetAppUserResponse response = null;

            Call(proxy => {
                response = proxy.GetAppUser(new GetAppUserRequest
                                                {
                                                    ApplicationId = appId,
                                                    SsoUserId = ssoUserId
                                                });

            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);

                response = new GetAppUserResponse
                {
                    ResultCode = ResultCodes.Error,
                    ResultMessage = error.Message
                };
            });

            return response;
        }

        /// <summary>
        /// The caller builds the request; it is passed to the service unchanged.
        /// </summary>
        public GetLogoLicenseResponse GetLogoLicense(GetLogoLicenseRequest request)
        {
            GetLogoLicenseResponse response = null;
            Call(proxy =>
            {
                response = proxy.GetLogoLicense(request);
            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);

                response = new GetLogoLicenseResponse
                {
                    ResultCode = ResultCodes.Error,
                    ResultMessage = error.Message
                };
            });

            return response;
        }

        /// <summary>
        /// Forwards the caller-built request to the contract's GetProductKeyInformation operation
        /// under a shorter client-side name.
        /// </summary>
        public GetProductKeyInformationResponse GetProductKeyInfo(GetProductKeyInformationRequest request)
        {
            GetProductKeyInformationResponse response = null;
            Call(proxy =>
                     {
                         response = proxy.GetProductKeyInformation(request);
                     },
                 error =>
                     {
                         if (error.IsCommunicationException())
                             throw new CommunicationException("Connection Error", error);

                         response = new GetProductKeyInformationResponse
                                        {
                                            ResultCode = ResultCodes.Error,
                                            ResultMessage = error.Message
                                        };
                     });

            return response;
        }

        /// <summary>
        /// Synchronous refresh: it waits for RefreshUpdatersApplications and returns its response,
        /// or an error response for non-communication errors.
        /// </summary>
        public RefreshUpdatersApplicationsResponse RefreshUpdaterApplications()
        {
            RefreshUpdatersApplicationsResponse response = null;

            Call(proxy =>
            {
                response = proxy.RefreshUpdatersApplications();
            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);

                response = new RefreshUpdatersApplicationsResponse
                {
                    ResultCode = ResultCodes.Error,
                    ResultMessage = error.Message
                };
            });

            return response;
        }

        /// <summary>
        /// Runs the same operation through AsyncCall and returns nothing. The error and completion
        /// callbacks given to AsyncCall are empty, so no failure reaches the caller through this
        /// method, and there is no "Connection Error" wrapping as in the synchronous version.
        /// </summary>
        public void RefreshUpdaterApplicationsAsych()
        {
            AsyncCall(proxy =>
                          {
                              proxy.RefreshUpdatersApplications();
                          }, 
                         error => { /* ignore */}, () => { /* release */ });
        }

        /// <summary>
        /// Targets one application through updaterId with nullable appId and subAppId. The same
        /// UpdaterApplicationOperationRequest type is used by the start, stop and restart methods.
        /// </summary>
        public RefreshUpdaterApplicationResponse RefreshUpdaterApplication(string updaterId, int? appId, int? subAppId)
        {
            RefreshUpdaterApplicationResponse response = null;

            Call(proxy =>
            {
                response = proxy.RefreshUpdaterApplication(new UpdaterApplicationOperationRequest
                                                               {
                                                                   UpdaterId = updaterId ,
                                                                   AppId = appId,
                                                                   SubAppId = subAppId
                                                               });
            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);

                response = new RefreshUpdaterApplicationResponse
                {
                    ResultCode = ResultCodes.Error,
                    ResultMessage = error.Message
                };
            });

            return response;
        }

        /// <summary>
        /// Sends the same three request fields as RefreshUpdaterApplication and returns an
        /// UpdaterApplicationOperationResponse, or an error response on a non-communication error.
        /// </summary>
        public UpdaterApplicationOperationResponse StopApplication(string updaterId, int? appId, int? subAppId)
        {
            UpdaterApplicationOperationResponse response = null;

            Call(proxy =>
            {
                response = proxy.StopApplication(new UpdaterApplicationOperationRequest
                {
                    UpdaterId = updaterId,
                    AppId = appId,
                    SubAppId = subAppId
                });
            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);

                response = new UpdaterApplicationOperationResponse
                {
                    ResultCode = ResultCodes.Error,
                    ResultMessage = error.Message
                };
            });

            return response;
        }

        /// <summary>
        /// Same request and error handling as StopApplication, calling the StartApplication
        /// operation instead.
        /// </summary>
        public UpdaterApplicationOperationResponse StartApplication(string updaterId, int? appId, int? subAppId)
        {
            UpdaterApplicationOperationResponse response = null;

            Call(proxy =>
            {
                response = proxy.StartApplication(new UpdaterApplicationOperationRequest
                {
                    UpdaterId = updaterId,
                    AppId = appId,
                    SubAppId = subAppId
                });
            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);

                response = new UpdaterApplicationOperationResponse
                {
                    ResultCode = ResultCodes.Error,
                    ResultMessage = error.Message
                };
            });

            return response;
        }

        /// <summary>
        /// Same request and error handling as StopApplication and StartApplication, calling
        /// RestartApplication.
        /// </summary>
        public UpdaterApplicationOperationResponse RestartApplication(string updaterId, int? appId, int? subAppId)
        {
            UpdaterApplicationOperationResponse response = null;

            Call(proxy =>
            {
                response = proxy.RestartApplication(new UpdaterApplicationOperationRequest
                {
                    UpdaterId = updaterId,
                    AppId = appId,
                    SubAppId = subAppId
                });
            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);

                response = new UpdaterApplicationOperationResponse
                {
                    ResultCode = ResultCodes.Error,
                    ResultMessage = error.Message
                };
            });

            return response;
        }

        /// <summary>
        /// Sends the whole updater-application DTO in an UpdateUpdaterApplicationRequest and
        /// returns the shared UpdaterApplicationOperationResponse type.
        /// </summary>
        public UpdaterApplicationOperationResponse UpdateUpdaterApplication(SsoUpdaterApplicationDTO ssoUpdaterApplicationDTO)
        {
            UpdaterApplicationOperationResponse response = null;

            Call(proxy =>
            {
                response = proxy.UpdateUpdaterApplication(new UpdateUpdaterApplicationRequest
                {
                    UpdaterApplicationDTO = ssoUpdaterApplicationDTO
                });
            }, error =>
            {
                if (error.IsCommunicationException())
                    throw new CommunicationException("Connection Error", error);

                response = new UpdaterApplicationOperationResponse
                {
                    ResultCode = ResultCodes.Error,
                    ResultMessage = error.Message
                };
            });

            return response;
        }
        #endregion
    }
}

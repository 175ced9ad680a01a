/*
 * Declares the AppMetrica analytics client contract: activation with a config, session pause and
 * resume, event, error, revenue and user-profile reporting, location and statistics switches, and
 * requests for the device id and tracking authorization. OnActivation uses the ConfigUpdateHandler
 * signature. NotNull and CanBeNull are JetBrains analysis hints, not runtime checks, so an
 * implementation still receives null if a caller passes it.
 */
using System;
using System.Collections.Generic;
using Il2CppDummyDll;
using JetBrains.Annotations;

/// <summary>
/// ActivationConfig is Nullable&lt;YandexAppMetricaConfig&gt;, so check HasValue before reading
/// Value, which throws InvalidOperationException when there is no value.
/// </summary>
[TokenAttribute(Token = "0x200019D")]
public interface IYandexAppMetrica 
{
    // Properties
    [TokenAttribute(Token = "0x170000C4")]
    System.Nullable<YandexAppMetricaConfig> ActivationConfig { [TokenAttribute(Token = "0x6000B60")] get; }
    /// <summary>
    /// LibraryVersion and LibraryApiLevel have only getters, so callers can read them but not set
    /// them.
    /// </summary>
    [TokenAttribute(Token = "0x170000C5")]
    string LibraryVersion { [TokenAttribute(Token = "0x6000B61")] get; }
    [TokenAttribute(Token = "0x170000C6")]
    int LibraryApiLevel { [TokenAttribute(Token = "0x6000B62")] get; }

    // Events
    [TokenAttribute(Token = "0x14000009")]
    event ConfigUpdateHandler OnActivation;

    // Methods
    [TokenAttribute(Token = "0x6000B65")]
    void ActivateWithConfiguration(YandexAppMetricaConfig config);
    [TokenAttribute(Token = "0x6000B66")]
    void ResumeSession();
    [TokenAttribute(Token = "0x6000B67")]
    void PauseSession();
    /// <summary>
    /// Three ReportEvent overloads: the message alone, with parameters as a dictionary, or with
    /// parameters already written as a JSON string.
    /// </summary>
    [TokenAttribute(Token = "0x6000B68")]
    void ReportEvent(string message);
    [TokenAttribute(Token = "0x6000B69")]
    void ReportEvent(string message, IDictionary<string, object> parameters);
    [TokenAttribute(Token = "0x6000B6A")]
    void ReportEvent(string message, string json);
    /// <summary>
    /// Marked obsolete, as is the next overload, so the compiler warns at their call sites; the
    /// overloads taking an Exception or YandexAppMetricaErrorDetails carry no such mark.
    /// </summary>
    [AttributeAttribute(Name = "ObsoleteAttribute", RVA = "0x531F3C", Offset = "0x531F3C")]
    [TokenAttribute(Token = "0x6000B6B")]
    void ReportError([NotNull] string condition, [CanBeNull] string stackTrace);
    [AttributeAttribute(Name = "ObsoleteAttribute", RVA = "0x531F74", Offset = "0x531F74")]
    [TokenAttribute(Token = "0x6000B6C")]
    void ReportError([NotNull] string groupIdentifier, [CanBeNull] string condition, [CanBeNull] string stackTrace);
    [TokenAttribute(Token = "0x6000B6D")]
    void ReportError([NotNull] string groupIdentifier, [CanBeNull] string condition, [CanBeNull] Exception exception);
    [TokenAttribute(Token = "0x6000B6E")]
    void ReportError([NotNull] string groupIdentifier, [CanBeNull] string condition, [CanBeNull] YandexAppMetricaErrorDetails errorDetails);
    /// <summary>
    /// Exception-first form: the exception is marked NotNull and the condition is optional.
    /// </summary>
    [TokenAttribute(Token = "0x6000B6F")]
    void ReportError([NotNull] Exception exception, [CanBeNull] string condition);
    [TokenAttribute(Token = "0x6000B70")]
    void ReportError([NotNull] YandexAppMetricaErrorDetails errorDetails, [CanBeNull] string condition);
    /// <summary>
    /// ReportUnhandledException has the same two shapes, taking either an Exception or prepared
    /// error details.
    /// </summary>
    [TokenAttribute(Token = "0x6000B71")]
    void ReportUnhandledException([NotNull] Exception exception);
    [TokenAttribute(Token = "0x6000B72")]
    void ReportUnhandledException([NotNull] YandexAppMetricaErrorDetails errorDetails);
    /// <summary>
    /// Takes a condition and an optional stack trace as strings, the same parameter pair as the
    /// first obsolete ReportError overload.
    /// </summary>
    [TokenAttribute(Token = "0x6000B73")]
    void ReportErrorFromLogCallback([NotNull] string condition, [CanBeNull] string stackTrace);
    [TokenAttribute(Token = "0x6000B74")]
    void SetLocationTracking(bool enabled);
    /// <summary>
    /// The coordinates are Nullable, so null is an accepted argument here.
    /// </summary>
    [TokenAttribute(Token = "0x6000B75")]
    void SetLocation(System.Nullable<YandexAppMetricaConfig.Coordinates> coordinates);
    [TokenAttribute(Token = "0x6000B76")]
    void SetUserProfileID(string userProfileID);
    [TokenAttribute(Token = "0x6000B77")]
    void ReportUserProfile(YandexAppMetricaUserProfile userProfile);
    [TokenAttribute(Token = "0x6000B78")]
    void ReportRevenue(YandexAppMetricaRevenue revenue);
    [TokenAttribute(Token = "0x6000B79")]
    void SetStatisticsSending(bool enabled);
    [TokenAttribute(Token = "0x6000B7A")]
    void SendEventsBuffer();
    /// <summary>
    /// Returns nothing; the outcome arrives only through the callback, as the id string plus a
    /// nullable error.
    /// </summary>
    [TokenAttribute(Token = "0x6000B7B")]
    void RequestAppMetricaDeviceID(Action<string, System.Nullable<YandexAppMetricaRequestDeviceIDError>> action);
    [TokenAttribute(Token = "0x6000B7C")]
    void ReportReferralUrl(string referralUrl);
    [TokenAttribute(Token = "0x6000B7D")]
    void ReportAppOpen(string deeplink);
    [TokenAttribute(Token = "0x6000B7E")]
    void PutErrorEnvironmentValue(string key, string value);
    /// <summary>
    /// Likewise gives its result only through the callback, as a
    /// YandexAppMetricaRequestTrackingStatus.
    /// </summary>
    [TokenAttribute(Token = "0x6000B7F")]
    void RequestTrackingAuthorization(Action<YandexAppMetricaRequestTrackingStatus> action);
}

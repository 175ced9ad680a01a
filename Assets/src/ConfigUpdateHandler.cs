/*
 * Callback signature used by the OnActivation event; since YandexAppMetricaConfig is a struct,
 * each handler receives its own copy.
 */
using Il2CppDummyDll;

[TokenAttribute(Token = "0x200019C")]
public delegate void ConfigUpdateHandler(YandexAppMetricaConfig config);

/*
 * Drives the scene's ambient light and the directional light's color from three flags (hold,
 * speed, dialog) and from short timed effects. The public On/Off methods set a flag and then call
 * ChangeColor, where dialog wins over hold and speed, and UpdateAmbientColor maps those two flags
 * to one of four color pairs. The flash methods run a coroutine that overwrites the colors for a
 * fraction of a second and then fall back to UpdateAmbientColor. Awake runs before Start, so Start
 * applies the defaults that Awake writes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;
public class LightController : MonoBehaviour
				{
								/// <summary>
								/// This light's color is switched together with
								/// RenderSettings.ambientLight, so it must be assigned in the
								/// inspector.
								/// </summary>
								[SerializeField] Light directional;
								/// <summary>
								/// ColorUsage(false, true) hides alpha and allows HDR components
								/// above 1, which several colors set in Awake use, such as 1.4 for
								/// the hold ambient.
								/// </summary>
								[ColorUsage(false, true)]
								[SerializeField] Color evolveAmbientColor;
								[ColorUsage(false, true)]
								[SerializeField] Color evolveLightColor;
								[ColorUsage(false, true)]
								[SerializeField] Color defaultAmbientColor;
								[ColorUsage(false, true)]
								[SerializeField] Color holdAmbientColor;
								[ColorUsage(false, true)]
								[SerializeField] Color speedAmbientColor;
								[ColorUsage(false, true)]
								[SerializeField] Color speedHoldAmbientColor;
								[ColorUsage(false, true)]
								[SerializeField] Color dialogAmbientColor;
								[ColorUsage(false, true)]
								[SerializeField] Color defaultLightColor;
								[ColorUsage(false, true)]
								[SerializeField] Color speedLightColor;
								[ColorUsage(false, true)]
								[SerializeField] Color speedHoldLightColor;
								/// <summary>
								/// These two hold the defaults until Start and from then on mirror
								/// the scene's live colors, which Update copies every frame.
								/// </summary>
								[ColorUsage(false, true)]
								[SerializeField] Color currentAmbientColor; // Текущий цвет окружения
								[ColorUsage(false, true)]
								[SerializeField] Color currentLightColor; // Текущий цвет света
								[ColorUsage(false, true)]
								[SerializeField] Color tapStartLightColor;
								[ColorUsage(false, true)]
								[SerializeField] Color tapEndLightColor;

								/// <summary>
								/// These flags are read by UpdateAmbientColor and ChangeColor and
								/// change only through the On/Off methods.
								/// </summary>
								bool isHold;
								bool isSpeed;
								bool isDialog;

								/// <summary>
								/// LightOn, EvolveLight and StartTapChallenge share
								/// lightOnCoroutine, while lightLightOn is separate, so those three
								/// never stop a running ShowLightLight.
								/// </summary>
								Coroutine lightOnCoroutine;
								Coroutine lightLightOn;

								/// <summary>
								/// Every serialized color is overwritten here, so values set in the
								/// inspector do not take effect.
								/// </summary>
								void Awake()
				{
								defaultLightColor = new Color(0.85f, 0.85f, 0.85f);
								evolveAmbientColor = new Color(0.3f, 1.3f, 1.5f);
								evolveLightColor = new Color(0.85f, 0.85f, 0.85f);
								holdAmbientColor = new Color(1.4f, 1.4f, 0.6f);
								defaultAmbientColor = new Color(0.75f, 0.75f, 0.75f);
								speedAmbientColor = new Color(0.85f, 1.5f, 0.4f);
								speedHoldAmbientColor = new Color(0f, 0f, 0f);
								dialogAmbientColor = new Color(1f, 0f, 0.8f);
								speedLightColor = new Color(0.3f, 0.3f, 0.7f);
								speedHoldLightColor = new Color(0.65f, 0.3f, 0f);
								tapStartLightColor = new Color(1.4f, 0.2f, 0.2f);
								tapEndLightColor = new Color(0.2f, 1.4f, 0.2f);

								currentLightColor = defaultLightColor;
								currentAmbientColor = defaultAmbientColor;
				}

				/// <summary>
				/// Pushes the Awake defaults to the scene, so lighting starts at the default pair
				/// whatever the scene was saved with.
				/// </summary>
				void Start()
				{
								RenderSettings.ambientLight = currentAmbientColor;
								directional.color = currentLightColor;
				}

				void Update()
				{
								currentAmbientColor = RenderSettings.ambientLight;
								currentLightColor = directional.color;
				}
				/// <summary>
				/// Hold with speed uses the speed-hold ambient; hold alone uses the hold ambient;
				/// both hold cases share the speed-hold light color.
				/// </summary>
				void UpdateAmbientColor()
				{
								if (isHold)
								{
												if (isSpeed)
																RenderSettings.ambientLight = speedHoldAmbientColor;
												else
																RenderSettings.ambientLight = holdAmbientColor;
												directional.color = speedHoldLightColor;
								}
								else
								{
												// Without hold, speed selects the speed pair, and
												// with neither flag set the default pair is used.
												if (isSpeed)
												{
																RenderSettings.ambientLight = speedAmbientColor;
																directional.color = speedLightColor;
												}
												else
												{
																RenderSettings.ambientLight = defaultAmbientColor;
																directional.color = defaultLightColor;
												}
								}
				}

				/// <summary>
				/// Each light effect stops the previous one sharing the same coroutine handle, so
				/// only one effect runs at a time.
				/// </summary>
				public void LightOn()
				{
								if (lightOnCoroutine != null)
									StopCoroutine(lightOnCoroutine);
								lightOnCoroutine=StartCoroutine(ShowLight());
				}
				public void EvolveLight()
				{
									if (lightOnCoroutine != null)
										StopCoroutine(lightOnCoroutine);
									lightOnCoroutine = StartCoroutine(ShowLight(evolveAmbientColor, evolveLightColor));
				}
				public void StartTapChallenge()
				{
									if (lightOnCoroutine != null)
										StopCoroutine(lightOnCoroutine);
									// The ambient gets tapEndLightColor and the directional light
									// gets tapStartLightColor, following ShowLight's (endColor,
									// lightColor) parameter order.
									lightOnCoroutine = StartCoroutine(ShowLight(tapEndLightColor, tapStartLightColor));
				}
				 /// <summary>
				 /// For 0.65 seconds hue cycles from a random start and sets both ambient and
				 /// directional colors, then the hold and speed state is restored.
				 /// </summary>
				 IEnumerator ShowLight()
				{
								float duration = 0.65f;
								float elapsedTime = 0;
								float rand = Random.Range(0f, 256f);
								Color ambientColor;
								// Hue is PingPong(Time.time*100 + rand, 255)/255, bouncing between
								// 0 and 1. For example, time 3 with rand 30 gives 330, which
								// bounces back to 180, a hue of about 0.71.
								while (elapsedTime < duration)
								{
												// Saturation and value above 1 give HDR colors
												// brighter than normal.
												ambientColor =  Color.HSVToRGB(Mathf.PingPong(Time.time * 100 + rand, 255)/255f,1.4f,1.4f);
												RenderSettings.ambientLight = ambientColor;
												directional.color = ambientColor;
												// Time.deltaTime is scaled time, so with
												// Time.timeScale at 0 the elapsed time never grows
												// and the flash does not end.
												elapsedTime += Time.deltaTime;
												yield return new WaitForEndOfFrame();
								}
								UpdateAmbientColor();
				}
				public void DialogOn()
				{
								isDialog = true;
								ChangeColor();
				}
				public void DialogOff()
				{
								isDialog = false;
								ChangeColor();
				}
				/// <summary>
				/// Dialog lighting overrides hold and speed; closing the dialog restores them.
				/// </summary>
				void ChangeColor()
				{
								if (isDialog)
								{
												RenderSettings.ambientLight = dialogAmbientColor;
												// While a dialog is open, only the ambient is tinted
												// and the directional light keeps its default color.
												directional.color = defaultLightColor;
								}
								else
								{
												UpdateAmbientColor();
								}
				}
				/// <summary>
				/// Directional color is set once and ambient is held for 0.65 seconds before normal
				/// state returns.
				/// </summary>
				IEnumerator ShowLight(Color endColor,Color lightColor)
				{
								float duration = 0.65f;
								float elapsedTime = 0;
								// The directional color is set once, but the ambient is rewritten
								// every frame, so any other change to it within the 0.65 seconds
								// is overridden.
								directional.color = lightColor;
								Color ambientColor = endColor;
								while (elapsedTime < duration)
								{
												RenderSettings.ambientLight = ambientColor;
												elapsedTime += Time.deltaTime;
												yield return new WaitForEndOfFrame();
								}
								UpdateAmbientColor();
				}
				void LightOnLight()
				{
								if (lightLightOn != null)
												StopCoroutine(lightLightOn);
								lightLightOn=StartCoroutine(ShowLightLight());
				}
				/// <summary>
				/// Duration also shrinks by deltaTime each frame while elapsed grows, so the effect
				/// ends after about 0.75 seconds, not 1.5.
				/// </summary>
				IEnumerator ShowLightLight()
{
								float duration = 1.5f;
								float elapsedTime = 0;
								float rand= Random.Range(0f, 256f);
								while (elapsedTime < duration)
								{
												// This uses the same hue sweep as ShowLight but
												// changes only the ambient light, leaving the
												// directional color as it was.
												Color ambientColor = Color.HSVToRGB(Mathf.PingPong(Time.time * 100+ rand, 255) / 255, 1.4f, 1.4f);
												RenderSettings.ambientLight = ambientColor;
												elapsedTime += Time.deltaTime;
												duration -= 1f * Time.deltaTime;
												if (duration < 0)
																duration = 0f;
												yield return new WaitForEndOfFrame();
								}
								UpdateAmbientColor();
				}
				/// <summary>
				/// Each setter flips one flag and reapplies through ChangeColor, so an open dialog
				/// keeps its lighting until DialogOff.
				/// </summary>
				public void HoldOn()
				{
								isHold = true;
								ChangeColor();
				}

				public void HoldOff()
				{
								isHold = false;
								ChangeColor();
				}

				public void SpeedOn()
				{
								isSpeed = true;
								ChangeColor();
				}

				public void SpeedOff()
				{
								isSpeed = false;
								ChangeColor();
				}
}

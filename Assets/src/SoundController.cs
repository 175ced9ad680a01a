/*
 * Plays sound effects through a pool of AudioSource objects that grows when every source is busy.
 * Awake builds the pool under one container object and loads a table that maps string keys to
 * lists of clips from a text resource. Play(string) and PlayClipForMaterial pick a random clip for
 * a key, while the many PlayX methods each play one serialized clip. All of these go through
 * PlayClip, which takes the first idle source, routes it to the shared mixer group and sets its
 * volume from its distance to the drone source. The muted flag, set by SetSoundsEnabled, blocks
 * new PlayClip sounds but not the dialogue loop.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Audio;

public class SoundController : MonoBehaviour
{
	private void Awake()
	{
		this.soundPoolContainer = new GameObject("SoundsContainer");
		// The list must exist before the loop below, because CreateSoundPoolObject appends each
		// new source to it.
		this.soundPool = new List<AudioSource>();
		for (int i = 0; i < 20; i++)
		{
			// PlayOneShot plays the empty clip without assigning it to the source's clip field.
			this.CreateSoundPoolObject().PlayOneShot(this.empty);
		}
		this.sounds = new Dictionary<string, List<AudioClip>>();
		// The table is filled here, so Play(string) and PlayClipForMaterial need Awake to have run
		// first.
		this.ReadSounds();
	}

	/// <summary>
	/// Adds a child object with an AudioSource under the container and appends that source to the
	/// pool. The pool only grows, and the returned source is that newly added last entry.
	/// </summary>
	private AudioSource CreateSoundPoolObject()
	{
		GameObject poolObject = new GameObject("tmp_pool_object");
		this.soundPool.Add(poolObject.AddComponent<AudioSource>());
		poolObject.transform.SetParent(this.soundPoolContainer.transform);
		return this.soundPool[this.soundPool.Count - 1];
	}

	/// <summary>
	/// Returns the first source in pool order that is not playing. When every source is busy, one
	/// more source is added and returned, so a request always gets a source.
	/// </summary>
	private AudioSource GetAudioSourceFromPool()
	{
		int i = 0;
		while (i < this.soundPool.Count)
		{
			if (!this.soundPool[i].isPlaying)
			{
				return this.soundPool[i];
			}
			i++;
		}
		return this.CreateSoundPoolObject();
	}

	/// <summary>
	/// Plays nothing when the key is null, "none" in any letter case, or not in the table.
	/// </summary>
	public void PlayClipForMaterial(string sound, float pitch, Vector3 position)
	{
		AudioClip randomClipForMaterial = this.GetRandomClipForMaterial(sound);
		if (randomClipForMaterial == null)
		{
			return;
		}
		this.PlayClip(randomClipForMaterial, pitch, false, 1f, position);
	}

	/// <summary>
	/// A NaN pitch means the default pitch of 1. Unlike PlayLoopClip, this returns early when
	/// muted.
	/// </summary>
	private void PlayClip(AudioClip clip, float pitch = float.NaN, bool isCommonVolume = false, float volume = 1f, Vector3 position = default(Vector3))
	{
		if (this.muted)
		{
			return;
		}
		AudioSource audioSourceFromPool = this.GetAudioSourceFromPool();
		audioSourceFromPool.loop = false;
		audioSourceFromPool.clip = clip;
		audioSourceFromPool.pitch = (float.IsNaN(pitch) ? 1f : pitch);
		audioSourceFromPool.transform.localPosition = position;
		audioSourceFromPool.outputAudioMixerGroup = this.SoundMixer;
		// Volume falls off with distance from the drone. With referenceDistance 10, a sound 20
		// units away gets 10/20 = 0.5, and one 4 units away gets 2.5, the upper clamp. Adding
		// float.Epsilon turns a zero distance into a huge quotient instead of a division by zero,
		// and the clamp caps it at 2.5.
		float distanceFactor = Mathf.Clamp(this.referenceDistance / (Vector3.Distance(this.drone.transform.position, position) + float.Epsilon), 1E-06f, 2.5f);
		float sourceVolume = volume;
		if (!isCommonVolume)
		{
			// The volume argument is used only when isCommonVolume is true. Otherwise the smallest
			// of maxVolume, 1 and the distance factor wins: with maxVolume 0.8 and factor 0.5, the
			// volume is 0.5.
			sourceVolume = Mathf.Min(this.maxVolume, this.muted ? 0f : 1f, distanceFactor);
		}
		audioSourceFromPool.volume = sourceVolume;
		audioSourceFromPool.Play();
	}

	/// <summary>
	/// Works like PlayClip, but the clip loops and the source is returned so the caller can stop
	/// it. It does not return early when muted; it sets the volume to 0 instead. A non-common
	/// volume is also scaled by loopVolumeCoeff: min(0.8, 1, 0.5) × 0.5 = 0.25.
	/// </summary>
	private AudioSource PlayLoopClip(AudioClip clip, float pitch = float.NaN, bool isCommonVolume = false, Vector3 position = default(Vector3))
	{
		AudioSource audioSourceFromPool = this.GetAudioSourceFromPool();
		audioSourceFromPool.loop = true;
		audioSourceFromPool.clip = clip;
		audioSourceFromPool.pitch = (float.IsNaN(pitch) ? 1f : pitch);
		audioSourceFromPool.transform.localPosition = position;
		audioSourceFromPool.outputAudioMixerGroup = this.SoundMixer;
		float distanceFactor = Mathf.Clamp(this.referenceDistance / (Vector3.Distance(this.drone.transform.position, position) + float.Epsilon), 1E-06f, 2.5f);
		float settingVolume = this.muted ? 0f : 1f;
		audioSourceFromPool.volume = (isCommonVolume ? settingVolume : (Mathf.Min(this.maxVolume, settingVolume, distanceFactor) * this.loopVolumeCoeff));
		audioSourceFromPool.Play();
		return audioSourceFromPool;
	}

	public void Play(string name)
	{
		// The muted check comes before the lookup, so a muted call does no table work.
		if (this.muted)
		{
			return;
		}
		AudioClip randomClipForMaterial = this.GetRandomClipForMaterial(name);
		if (randomClipForMaterial == null)
		{
			return;
		}
		this.PlayClip(randomClipForMaterial, float.NaN, false, 1f, default(Vector3));
	}

	/// <summary>
	/// The "none" check ignores letter case, but the table lookup is case-sensitive. Random.Range
	/// with int bounds excludes the upper bound, so any index in the list can be chosen.
	/// </summary>
	private AudioClip GetRandomClipForMaterial(string sound)
	{
		if (sound == null || "none".Equals(sound.ToLower()))
		{
			return null;
		}
		List<AudioClip> list;
		if (sound == null || !this.sounds.TryGetValue(sound, out list))
		{
			return null;
		}
		return list[UnityEngine.Random.Range(0, list.Count)];
	}

	private void ReadSounds()
	{
		// Each line has the form key=clip1,clip2. Blank lines are skipped. A line without '='
		// makes keyAndClips[1] throw. A repeated key replaces the earlier list.
		foreach (string line in this.ReadFromResourcesAndSplit("Metadata/SoundsDatabase"))
		{
			if (!"".Equals(line))
			{
				string[] keyAndClips = line.Split(new char[]
				{
					'='
				});
				List<AudioClip> list = new List<AudioClip>();
				// Only the whole right-hand side is trimmed, so spaces after commas stay part of
				// each clip name. Names that fail to load are dropped, so a key can end up with
				// fewer clips than listed, or none.
				foreach (string clipName in keyAndClips[1].Trim().Split(new char[]
				{
					','
				}))
				{
					AudioClip audioClip = this.LoadAudio("Sounds/" + clipName);
					if (audioClip != null)
					{
						list.Add(audioClip);
					}
				}
				// The key is stored untrimmed, as written before '='.
				this.sounds[keyAndClips[0]] = list;
			}
		}
	}

	private AudioClip LoadAudio(string name)
	{
		return Resources.Load<AudioClip>(name);
	}

	/// <summary>
	/// CRLF endings are turned into LF before splitting, so no entry keeps a trailing carriage
	/// return. A trailing newline yields an empty last entry, which ReadSounds skips.
	/// </summary>
	private string[] ReadFromResourcesAndSplit(string path)
	{
		return Resources.Load<TextAsset>(path).text.Replace("\r\n", "\n").Split(new char[]
		{
			'\n'
		});
	}

	/// <summary>
	/// Affects only later calls; sounds that are already playing carry on.
	/// </summary>
	public void SetSoundsEnabled(bool enabled)
	{
		this.muted = !enabled;
	}

	public void PlayAddToQueue()
	{
		this.PlayClip(this.addToBuildQueue, float.NaN, false, 1f, default(Vector3));
	}

	public void PlayFloorBuilt()
	{
		this.PlayClip(this.floorBuilt, float.NaN, false, 1f, default(Vector3));
	}

	public void PlayOpenMenu()
	{
		// The open-menu clip plays lowered to pitch 0.8, while PlayCloseMenu and PlaySettings play
		// the close-menu clip raised to 1.2.
		this.PlayClip(this.openMenu, 0.8f, false, 1f, default(Vector3));
	}

	public void PlayUpgrade(bool isEvolve)
	{
		// Plays the evolve clip when isEvolve is true, otherwise the upgrade clip.
		this.PlayClip(isEvolve ? this.evolve : this.upgrade, float.NaN, false, 1f, default(Vector3));
	}

	public void PlayBigUnlock()
	{
		this.PlayClip(this.bigUnlock, float.NaN, false, 1f, default(Vector3));
	}

	public void PlayInactiveButton()
	{
		this.PlayClip(this.inactiveButton, float.NaN, false, 1f, default(Vector3));
	}

	public void PlayDialog()
	{
		// The dialogue loop takes a pooled source like any other sound and holds it until
		// StopDialog; a dialogue still playing is stopped first. Any tween left on that source is
		// killed first, so it cannot change the new volume.
		this.StopDialog();
		this.dialogPlayer = this.GetAudioSourceFromPool();
		this.dialogPlayer.DOKill(false);
		this.dialogPlayer.clip = this.empty;
		this.dialogPlayer.volume = 1f;
		this.dialogPlayer.outputAudioMixerGroup = this.SoundMixer;
		this.dialogPlayer.clip = this.dialog;
		this.dialogPlayer.pitch = 1f;
		this.dialogPlayer.loop = true;
		// Resets the playback position, so the loop starts from its beginning on the reused
		// source.
		this.dialogPlayer.time = 0f;
		this.dialogPlayer.Play();
		this.dialogPlayer.transform.localPosition = Vector3.zero;
	}

	/// <summary>
	/// Does nothing before the first PlayDialog or while the source's object is inactive in the
	/// hierarchy. Otherwise it stops the loop and assigns the empty clip.
	/// </summary>
	public void StopDialog()
	{
		if (this.dialogPlayer == null || !this.dialogPlayer.gameObject.activeInHierarchy)
		{
			return;
		}
		this.dialogPlayer.Stop();
		this.dialogPlayer.clip = this.empty;
	}

	public void PlayCloseMenu()
	{
		// Closing a menu also ends any dialogue loop.
		this.StopDialog();
		this.PlayClip(this.closeMenu, 1.2f, false, 1f, default(Vector3));
	}

	public void PlayChestShaking()
	{
		this.PlayClip(this.chestShaking, float.NaN, false, 1f, default(Vector3));
	}

	public void PlayGoldenChestOpen()
	{
		this.PlayClip(this.goldenChestOpen, float.NaN, false, 1f, default(Vector3));
	}

	public void PlayTv()
	{
		this.PlayClip(this.tv, float.NaN, false, 1f, default(Vector3));
	}

	public void PlayEmpty()
	{
		this.PlayClip(this.empty, float.NaN, false, 1f, default(Vector3));
	}

	public void PlaySettings()
	{
		this.PlayClip(this.closeMenu, 1.2f, false, 1f, default(Vector3));
	}

	public void PlayDroneTap()
	{
		this.PlayClip(this.droneTap, float.NaN, false, 1f, default(Vector3));
	}

	public void PlayPhotoShoot()
	{
		this.PlayClip(this.photoShoot, float.NaN, false, 1f, default(Vector3));
	}

	public void PlayCollectReward()
	{
		this.PlayClip(this.collectReward, float.NaN, false, 1f, default(Vector3));
	}

	public void PlayChestOpen()
	{
		this.PlayClip(this.chestOpen, float.NaN, false, 1f, default(Vector3));
	}

	public void PlayNpcClicked()
	{
		this.PlayClip(this.npcClicked, float.NaN, false, 1f, default(Vector3));
	}

	public void PlayDing()
	{
		this.PlayClip(this.ding, float.NaN, false, 1f, default(Vector3));
	}

	public void PlayTapChallengeStart()
	{
		this.PlayClip(this.tapChallengeStart, float.NaN, false, 1f, default(Vector3));
	}

	public void PlayGoldenChestReveal()
	{
		this.PlayClip(this.goldenChestReveal, float.NaN, false, 1f, default(Vector3));
	}

	public void PlayTapChallengeWin()
	{
		this.PlayClip(this.tapChallengeWin, float.NaN, false, 1f, default(Vector3));
	}

	public void PlayTapChallengeFail()
	{
		this.PlayClip(this.tapChallengeFail, float.NaN, false, 1f, default(Vector3));
	}

	public void PlayMissionCompleted()
	{
		this.PlayClip(this.missionCompleted, float.NaN, false, 1f, default(Vector3));
	}

	public void PlayImposters()
	{
		this.PlayClip(this.imposters, float.NaN, false, 1f, default(Vector3));
	}

	public void PlayWheelRotation()
	{
		this.PlayClip(this.wheelRotation, float.NaN, false, 1f, default(Vector3));
	}

	public void PlayTaDa()
	{
		this.PlayClip(this.tada, float.NaN, false, 1f, default(Vector3));
	}

	/// <summary>
	/// Only OPEN and CLOSE have clips; any other value plays nothing.
	/// </summary>
	public void Play(Enums.DoorSound sound)
	{
		AudioClip clip;
		switch (sound)
		{
		case Enums.DoorSound.OPEN:
			clip = this.doorOpen;
			break;
		case Enums.DoorSound.CLOSE:
			clip = this.doorClose;
			break;
		default:
			return;
		}
		this.PlayClip(clip, float.NaN, false, 1f, default(Vector3));
	}

	private GameObject soundPoolContainer;

	private List<AudioSource> soundPool;

	private Dictionary<string, List<AudioClip>> sounds;

	private bool muted;

	[SerializeField]
	private AudioClip addToBuildQueue;

	[SerializeField]
	private AudioClip floorBuilt;

	[SerializeField]
	private AudioClip openMenu;

	[SerializeField]
	private AudioClip upgrade;

	[SerializeField]
	private AudioClip evolve;

	[SerializeField]
	private AudioClip bigUnlock;

	[SerializeField]
	private AudioClip inactiveButton;

	[SerializeField]
	private AudioClip dialog;

	[SerializeField]
	private AudioClip closeMenu;

	[SerializeField]
	private AudioClip chestShaking;

	[SerializeField]
	private AudioClip goldenChestOpen;

	[SerializeField]
	private AudioClip tv;

	/// <summary>
	/// Used to start new pool sources and to clear the dialogue source.
	/// </summary>
	[SerializeField]
	private AudioClip empty;

	[SerializeField]
	private AudioClip droneTap;

	[SerializeField]
	private AudioClip photoShoot;

	[SerializeField]
	private AudioClip collectReward;

	[SerializeField]
	private AudioClip chestOpen;

	[SerializeField]
	private AudioClip npcClicked;

	/// <summary>
	/// Its world position is the reference point for distance-based volume. PlayClip and
	/// PlayLoopClip read it on every call.
	/// </summary>
	[SerializeField]
	private AudioSource drone;

	[SerializeField]
	private AudioClip ding;

	[SerializeField]
	private AudioClip tapChallengeStart;

	[SerializeField]
	private AudioClip goldenChestReveal;

	[SerializeField]
	private AudioClip tapChallengeWin;

	[SerializeField]
	private AudioClip tapChallengeFail;

	[SerializeField]
	private AudioClip doorOpen;

	[SerializeField]
	private AudioClip doorClose;

	[SerializeField]
	private AudioClip missionCompleted;

	[SerializeField]
	private AudioClip imposters;

	[SerializeField]
	private AudioClip wheelRotation;

	[SerializeField]
	private AudioClip tada;

	/// <summary>
	/// Pool source taken by PlayDialog; it stays null until the first call.
	/// </summary>
	private AudioSource dialogPlayer;

	[SerializeField]
	private AudioMixerGroup SoundMixer;

	/// <summary>
	/// Distance at which the distance factor equals 1. Nearer sounds get a factor of up to 2.5
	/// before the other caps apply.
	/// </summary>
	[SerializeField]
	private float referenceDistance;

	/// <summary>
	/// Upper limit on the volume of every sound that does not use common volume.
	/// </summary>
	[SerializeField]
	private float maxVolume;

	/// <summary>
	/// Applied only to looping, non-common sounds.
	/// </summary>
	[SerializeField]
	private float loopVolumeCoeff;
}

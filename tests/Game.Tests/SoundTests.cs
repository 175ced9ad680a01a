/*
 * Tests of SoundController cues and AmbientMusic mixing. Start<T> runs a full game start and
 * returns the first component of type T. Pool finds the sources named tmp_pool_object, and the
 * tests read the clip, volume and pitch of the first one to see what a call played. Mixer reads
 * the private mixer of AmbientMusic by reflection, to check its volume and current snapshot.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using Xunit;

public class SoundTests
{
    static T Start<T>() where T : Object
    {
        TestGame.Start();
        return Object.FindObjectOfType<T>();
    }

    static AudioSource[] Pool() => Object.FindObjectsOfType<AudioSource>().Where(s => s.name == "tmp_pool_object").ToArray();

    [Fact]
    public void ACuePlaysOneOfItsClipsAnUnknownCueNothingAndSoundOffNothing()
    {
        var sound = Start<SoundController>();
        var source = Pool()[0];
        // Forty plays are enough for both clip variants to show up; the distinct, sorted names
        // must be exactly those two.
        var clips = Enumerable.Range(0, 40).Select(_ => { sound.Play("click"); return source.clip.name; }).Distinct().OrderBy(n => n).ToArray();
        Assert.Equal(new[] { "Sounds/click_1", "Sounds/click_2" }, clips);
        // The unknown cue and the None cue play nothing, and neither does wood while sounds are
        // off, so the source still holds a click clip.
        sound.Play("jump");
        sound.Play("None");
        sound.SetSoundsEnabled(false);
        sound.Play("wood");
        Assert.StartsWith("Sounds/click_", source.clip.name);
        sound.SetSoundsEnabled(true);
        sound.Play("wood");
        Assert.StartsWith("Sounds/wood_", source.clip.name);
    }

    [Fact]
    public void AFarSoundIsQuieterByTheReferenceDistanceAndANearOneIsCappedAtFullVolume()
    {
        var sound = Start<SoundController>();
        // At distance 40 the volume is 0.25 to four decimals, and the pitch passed in is applied
        // as given.
        sound.PlayClipForMaterial("wood", 1.2f, new Vector3(0, 0, 40));
        Assert.Equal(0.25f, Pool()[0].volume, 4);
        Assert.Equal(1.2f, Pool()[0].pitch);
        // The position (0, 3, 4) lies 5 units from the origin, since the square root of 9 + 16 is
        // 5; this close, the volume is held at 1.
        sound.PlayClipForMaterial("wood", 1.2f, new Vector3(0, 3, 4));
        Assert.Equal(1f, Pool()[0].volume);
    }

    [Fact]
    public void ADialogStartedAgainStopsTheLastOneAndACueOnItsSourceAfterTheMenuClosesDoesNotLoop()
    {
        var sound = Start<SoundController>();
        sound.PlayDialog();
        // The second dialog stops the first, so only one pooled source is playing.
        sound.PlayDialog();
        var pool = Pool();
        Assert.Single(pool, s => s.isPlaying);
        sound.PlayCloseMenu();
        sound.Play("click");
        // None of the sources captured before the menu closed is still playing after the click.
        Assert.DoesNotContain(pool, s => s.isPlaying);
    }

    static AudioMixer Mixer(AmbientMusic music) => (AudioMixer)typeof(AmbientMusic).GetField("mixer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(music);

    [Fact]
    public void AmbientMusicFadesInAndOutSwitchesSnapshotsAndPlaysTheLocationsMusic()
    {
        var music = Start<AmbientMusic>();
        // After two seconds the fade-in has brought the mixer volume to -26.
        Player.Wait(2);
        Assert.True(Mixer(music).GetFloat("Volume", out var volume));
        Assert.Equal(-26f, volume, 3);
        // Half a second after TurnDown the volume is at -32.
        music.TurnDown();
        Player.Wait(0.5f);
        Mixer(music).GetFloat("Volume", out volume);
        Assert.Equal(-32f, volume, 2);
        Player.Wait(9f);
        // Holding switches the snapshot to Hold after eight seconds.
        Player.Click("HoldManager");
        Player.Wait(8f);
        Assert.Equal("Hold", Mixer(music).snapshot.name);
        var source = music.GetComponent<AudioSource>();
        music.TurnLocationMusic(1);
        Assert.Equal("Music/Moon", source.clip.name);
        Assert.True(source.isPlaying);
        // A location index of 44 stops the music source.
        music.TurnLocationMusic(44);
        Assert.False(source.isPlaying);
    }

    [Fact]
    public void SnapshotsFollowHoldThenSpeedThenGoldenThenTapThenNormal()
    {
        var music = Start<AmbientMusic>();
        var snapshot = Mixer(music).snapshot;
        music.SpeedOn();
        music.SetGoldenAmbient(true);
        music.SetTap(true);
        // Turning on speed, golden and tap modes does not change the snapshot while none is held.
        Assert.Same(snapshot, Mixer(music).snapshot);
        // Trace: HoldOn gives Hold; HoldOff falls back to Speed; SpeedOff keeps Speed until the
        // next HoldOff shows GoldenAmbient; golden and tap are released the same way, down to
        // Normal.
        var seen = new[] { music.HoldOn, music.HoldOff, music.SpeedOff, music.HoldOff, () => music.SetGoldenAmbient(false), music.HoldOff, () => music.SetTap(false), music.HoldOff }
            .Select(step => { step(); return Mixer(music).snapshot.name; }).ToArray();
        Assert.Equal(new[] { "Hold", "Speed", "Speed", "GoldenAmbient", "GoldenAmbient", "Tap", "Tap", "Normal" }, seen);
    }
}

/*
 * Runs the whole scene through Escena.Orden, as typed lines would, with console output captured in
 * a StringWriter, and checks both component fields and printed lines. Time passes only through
 * "espera N", which calls Engine.Advance, so each delayed effect is checked before and after its
 * wait. The engine's clock, its list of due actions and Console.Out are static, so a pending
 * action or a redirected console left by one test is still there in the next.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

// The engine's clock and the console are shared, so every test runs in this one class, one at a time. Each
// builds an Escena and presses buttons through its own line handling, as a player would.
public class EscenaTests
{
    /// <summary>
    /// Points Console.Out at a fresh StringWriter before the lines run, so the returned text holds
    /// only what those lines printed and not what the constructor printed; the console stays
    /// redirected afterwards.
    /// </summary>
    static string Pulsa(Escena escena, params string[] lineas)
    {
        StringWriter salida = new StringWriter();
        Console.SetOut(salida);
        foreach (string linea in lineas) escena.Orden(linea);
        return salida.ToString();
    }

    /// <summary>
    /// Takes the first T on the named object; an unknown name gives null from Busca and so a
    /// NullReferenceException, and an object without a T gives an IndexOutOfRangeException.
    /// </summary>
    static T Componente<T>(Escena escena, string objeto) => escena.Busca(objeto).GetComponents<T>()[0];

    /// <summary>
    /// Ordered Img00 to Img03, so the index of the one image expected to be shown equals the hit
    /// count, with Img03 also expected for four hits.
    /// </summary>
    static bool[] Imagenes(Puntos puntos) =>
        new[] { puntos.Img00.activeSelf, puntos.Img01.activeSelf, puntos.Img02.activeSelf, puntos.Img03.activeSelf };

    // The jobs, one test each.

    [Theory]
    [InlineData("Preguntas")]
    [InlineData("Play")]
    public void MenuAnimatesThenSwapsCanvases(string boton)
    {
        Escena escena = new Escena();
        AbriCanvas abriCanvas = Componente<AbriCanvas>(escena, "Menu");
        Pulsa(escena, "Menu " + boton);
        Assert.True(abriCanvas.Anim.GetBool(boton));
        Assert.True(escena.Busca("Menu").activeSelf);
        // AbriCanvas.Time is 1, and Engine.Advance runs every action due at or before the end of
        // the wait, so waiting exactly 1 second is enough for the swap.
        Pulsa(escena, "espera 1");
        Assert.False(abriCanvas.Anim.GetBool(boton));
        Assert.False(escena.Busca("Menu").activeSelf);
        Assert.True(escena.Busca("Juego").activeSelf);
    }

    [Fact]
    public void StopQuitsAfterItsAnimationAndPafueraAtOnce()
    {
        Escena escena = new Escena();
        Pulsa(escena, "Menu Stop");
        // Stop waits out its animation first, so Terminada is still false; after the wait,
        // Application.Quit raises quitting, which the Escena constructor hooks to set Terminada.
        Assert.False(escena.Terminada);
        Pulsa(escena, "espera 1");
        Assert.True(escena.Terminada);

        escena = new Escena();
        Pulsa(escena, "Menu Pafuera");
        Assert.True(escena.Terminada);
    }

    [Fact]
    public void FacebookOpensTheSocialPage()
    {
        Assert.Contains("http://m.facebook.com/example-page/", Pulsa(new Escena(), "Menu Facebook", "espera 1"));
    }

    [Fact]
    public void BannerShowsAtStart()
    {
        // The banner line is printed while the Escena is being built, so output must be redirected
        // before new Escena, which Pulsa cannot do.
        StringWriter salida = new StringWriter();
        Console.SetOut(salida);
        new Escena();
        Assert.Contains("SmartBanner at Top", salida.ToString());
    }

    [Fact]
    public void HitsCountOutOfThreeWithAVerdict()
    {
        Escena escena = new Escena();
        Puntos puntos = Componente<Puntos>(escena, "Juego");
        Pulsa(escena, "Juego GanarPunto", "Juego GanarPunto");
        Assert.Equal("Aciertos:        2/3", puntos.textoPuntos.text);
        Assert.Equal(new[] { false, false, true, false }, Imagenes(puntos));
        Pulsa(escena, "Juego Actualizado");
        Assert.Equal("Parece que viviste sobre los 80´s", puntos.TextoFinal.text);
        Pulsa(escena, "Juego Reseteando");
        Assert.Equal("Aciertos:        0/3", puntos.textoPuntos.text);
        Assert.Equal(new[] { true, false, false, false }, Imagenes(puntos));
    }

    [Fact]
    public void CountdownTicksAndStops()
    {
        Escena escena = new Escena();
        Timer timer = Componente<Timer>(escena, "Juego");
        // With count at 60, reseteado shows 01:00; Play followed by a 3-second wait brings it to
        // 00:57, and after Stop two more seconds change nothing.
        Pulsa(escena, "Juego reseteado");
        Assert.Equal("01:00", timer.timerText.text);
        Pulsa(escena, "Juego Play", "espera 3");
        Assert.Equal("00:57", timer.timerText.text);
        Pulsa(escena, "Juego Stop", "espera 2");
        Assert.Equal("00:57", timer.timerText.text);
    }

    [Fact]
    public void RandomCVShowsOneQuestion()
    {
        Escena escena = new Escena();
        Pulsa(escena, "Juego RandomCV");
        Assert.Single(Componente<RandomCanvas>(escena, "Juego").CV, canvas => canvas.activeSelf);
    }

    [Fact]
    public void PlaySoundPlaysAClipAtTheSliderVolumeUntilItEnds()
    {
        Escena escena = new Escena();
        RandomClipPlayThing sonido = Componente<RandomClipPlayThing>(escena, "Juego");
        Assert.Contains(" plays ", Pulsa(escena, "Juego PlaySound"));
        AudioSource source = Assert.Single(escena.Busca("Juego").GetComponents<AudioSource>());
        Assert.Contains(source.clip, sonido.clips);
        Assert.Equal(0.8f, source.volume);
        Assert.InRange(source.pitch, 0.95f, 1.05f);
        // Each wait is half of length/pitch, the time the clip takes at that pitch; for example,
        // Sonido2 at pitch 1 gives two waits of 0.75. The source must still exist after the first
        // wait and be gone after the second.
        Pulsa(escena, "espera " + (source.clip.length / source.pitch / 2).ToString(CultureInfo.InvariantCulture));
        Assert.Single(escena.Busca("Juego").GetComponents<AudioSource>());
        Pulsa(escena, "espera " + (source.clip.length / source.pitch / 2).ToString(CultureInfo.InvariantCulture));
        Assert.Empty(escena.Busca("Juego").GetComponents<AudioSource>());
    }

    [Fact]
    public void ImagenAnimatesForItsTime()
    {
        Escena escena = new Escena();
        Imagen imagen = Componente<Imagen>(escena, "Juego");
        Pulsa(escena, "Juego Aleatorio");
        Assert.True(imagen.Anim.GetBool("Aleatorio"));
        Pulsa(escena, "espera 1");
        Assert.False(imagen.Anim.GetBool("Aleatorio"));
    }

    [Fact]
    public void DonationEndsUnpaid()
    {
        // The stub store declines every purchase at once, so this button can only reach
        // OnPurchaseFailed.
        Assert.Contains("OnPurchaseFailed: FAIL. Product: 'eurillo5', PurchaseFailureReason: PaymentDeclined",
            Pulsa(new Escena(), "Menu BuyEurillo5"));
    }

    // The rules the jobs rest on.

    [Fact]
    public void VerdictForNoHitsAndForMoreThanThree()
    {
        Escena escena = new Escena();
        Puntos puntos = Componente<Puntos>(escena, "Juego");
        Pulsa(escena, "Juego Actualizado");
        Assert.Equal("Eres milenial, ¿verdad?", puntos.TextoFinal.text);
        Pulsa(escena, "Juego GanarPunto", "Juego GanarPunto", "Juego GanarPunto", "Juego GanarPunto", "Juego Actualizado");
        Assert.Equal("Viviste la movida de los 80´s de primerísima mano", puntos.TextoFinal.text);
        Assert.Equal(new[] { false, false, false, true }, Imagenes(puntos));
    }

    [Fact]
    public void CountdownStopsItselfAtZero()
    {
        Escena escena = new Escena();
        Timer timer = Componente<Timer>(escena, "Juego");
        // Set after the constructor's Advance(0) has run Start, so it replaces the 60 set in
        // Escena. With five seconds allowed for a two-second count, the test expects exactly four
        // TextoTimer lines, the last being 00:00, so the countdown must stop itself and print
        // nothing more.
        timer.count = 2;
        string salida = Pulsa(escena, "Juego Play", "espera 5");
        Assert.Equal("00:00", timer.timerText.text);
        Assert.EndsWith("00:00" + Environment.NewLine, salida);
        Assert.Equal(4, salida.Split(Environment.NewLine).Count(linea => linea.StartsWith("TextoTimer")));
    }

    [Theory]
    [InlineData("eurillo1", "Has donado 166 pesetas!! Gracias")]
    [InlineData("eurillo5", "Has donado 832 pesetas!! Gracias")]
    [InlineData("eurillo10", "Has donado 1664 pesetas!! Gracias")]
    [InlineData("otro", "ProcessPurchase: FAIL. Unrecognized product")]
    [InlineData("Eurillo1", "ProcessPurchase: FAIL. Unrecognized product")]
    public void ProcessPurchaseThanksForEachDonationAndCompletes(string id, string mensaje)
    {
        Purchaser purchaser = Componente<Purchaser>(new Escena(), "Menu");
        StringWriter salida = new StringWriter();
        Console.SetOut(salida);
        // ProcessPurchase is called directly, since the stub store never calls it; every id, known
        // or not, must still return Complete, and "Eurillo1" shows that ids are matched
        // case-sensitively.
        Assert.Equal(PurchaseProcessingResult.Complete, purchaser.ProcessPurchase(new PurchaseEventArgs(new Product(id))));
        Assert.Contains(mensaje, salida.ToString());
    }
}

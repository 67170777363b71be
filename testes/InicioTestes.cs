/*
 * Starts the Laboratorio scene from reset statics and expects the first NPC line with no error
 * logged.
 */
using Xunit;

public class InicioTestes : Jogo
{
    [Fact]
    public void LaboratorioComecaSemExcecaoEMostraAPrimeiraFala()
    {
        var saida = Iniciar("Laboratorio");

        Assert.Contains("Quest.textoNPC: \"Bem-vindo(a) ao Laboratório de Genética e Biologia Molecular.\"", saida);
        SemExcecao();
    }
}

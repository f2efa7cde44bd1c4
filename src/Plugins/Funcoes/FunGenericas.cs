using System;
using System.Xml;

namespace plugins.Funcoes
{
    public static class FunGenericas
    {
        #region Arquivo de configuração do integrador

        /// <summary>
        /// Busca no integrador_nfse.xml o valor do complemento "chave" do contribuinte do cnpj.
        /// Retorna "" quando o contribuinte ou o complemento não existem.
        /// </summary>
        public static string BuscaComplementosConfigurador(string cnpj, string chave)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(@"integrador_nfse.xml");

            XmlNode _listaContribuinte = xmlDoc.FirstChild.NextSibling; //Pega nodo listaContribuinte

            string valor = "";

            foreach (XmlNode _contribuinte in _listaContribuinte)
            {
                if (_contribuinte.FirstChild.InnerText.Equals(cnpj) && _contribuinte[chave] != null)
                {
                    valor = _contribuinte[chave].InnerText;
                }
            }

            return valor;
        }

        #endregion
    }
}

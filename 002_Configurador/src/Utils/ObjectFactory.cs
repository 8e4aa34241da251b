/*
 * Supplies the fixed list of six skins, codes 0 to 5, built once on first use and shared by every
 * caller.
 */
using Configurador.Classes;
using System;
using System.Collections.Generic;

namespace Configurador.Utils
{
    public static class ObjectFactory
    {
        private static List<Skin> skins;

        public static List<Skin> GetSkins()
        {
            // Later calls return the same list instance, so changes made to it are seen
            // everywhere.
            if(skins == null)
            {
                skins = new List<Skin>();
                skins.Add(new Skin(0, "Azul claro"));
                skins.Add(new Skin(1, "Azul Escuro"));
                skins.Add(new Skin(2, "Roxo"));
                skins.Add(new Skin(3, "Verde  Claro"));
                skins.Add(new Skin(4, "Verde  Escuro"));
                skins.Add(new Skin(5, "Vermelho"));
            }

            return skins;
        }

        public static Skin GetSkin(int codigo)
        {
            foreach(var skin in GetSkins())
            {
                if(skin.codigo.Equals(codigo))
                {
                    return skin;
                }
            }
            // An unknown code falls back to the second entry, code 1 ("Azul Escuro").
            return GetSkins()[1];
        }

    }
}

using System;
using System.Text.RegularExpressions;
using magazyn.Logika.Helpers;

namespace magazyn.Commons.Utils
{
	class UrlUtils
	{
		public static bool IsInternalLinkFormat(string text,out string name, out string url)
		{
      name = url = "";
			// Only the first brace counts, so "Doc {ID:12}" gives name "Doc" and url "ID:12" and
			// returns true.
			int inx = text.IndexOf("{");
			if(inx != -1)
			{
			  name = text.Substring(0,inx).Trim();
			  // Braces, spaces and tabs are stripped from both ends of the part after the brace.
			  url = text.Substring(inx+1,text.Length-inx-1).Trim(new char[] {'{','}',' ','\t'});
				if(name.Length > 0 && url.Length > 0)
				{
				  if(IsTextLinkable(url) > 0)
				     return true;
					if(url.StartsWith("ID:"))
					   return true;
					if(url.StartsWith("AID:"))
					   return true;
				}
			}

      if(text.ToLower().StartsWith("selvario://"))
      {
      	url = text;
        name = DedicatedColumnHelper.AttachmentUrlToName(text);
       	return true;
      }
      
      if(text.ToLower().StartsWith("lmdoc://"))
      {
      	url = text;
        name = DedicatedColumnHelper.DocLinkToName(text);
       	return true;
      }
      
     if(text.ToLower().StartsWith("upo://"))
      {
       	url = text.Substring("upo://".Length);
       	name = "Upo";
       	return true;
      }
      
			return false;
		}
    
		static public int IsTextLinkable(string text)
		{
			// The checks run in order and the first match decides: 1 for a web URL, 2 for a drive
			// path, 3 for a network share, 4 to 6 for the custom schemes and 0 for none.
			if (System.Uri.IsWellFormedUriString(text, System.UriKind.RelativeOrAbsolute))
      {
      	if(text.StartsWith("www.",true, System.Globalization.CultureInfo.CurrentCulture)
      	 	|| text.StartsWith("http",true, System.Globalization.CultureInfo.CurrentCulture) 
      	 	|| text.StartsWith("ftp",true, System.Globalization.CultureInfo.CurrentCulture))
         return 1; // URL
      }
			if (RegexPath.IsMatch(text))
			{
				return 2; // PATH
			}
			if (RegexResource.IsMatch(text))
			{
				return 3; // RESOURCE
			}
      
      if(text.ToLower().StartsWith("selvario://"))
          return 4;
      
      if(text.ToLower().StartsWith("lmdoc://"))
           return 5;
       
       if(text.ToLower().StartsWith("upo://"))
           return 6;
      
      return 0;
		}
		/// <summary>
		/// Matches drive-letter paths such as C:\dir\file.txt.
		/// </summary>
		public static readonly Regex RegexPath = new Regex(@"^[A-Z]:\\[\w -_\.\\\\]+$", RegexOptions.IgnoreCase);
		//ścieżka sieciowa - ale nie FTP
		public static readonly Regex RegexResource = new Regex(@"^\\\\[a-z0-9\.]+\\[\w \\\\]+", RegexOptions.IgnoreCase);

		static internal bool IsWebLink(string path)
		{
			Uri uri;
			if (System.Uri.TryCreate(path, UriKind.Absolute, out uri))
				if (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeFtp)
					return true;
			return false;
		}

	}


}

using System;
using System.IO;
using System.Net;

public sealed class FtpTransfer
{
    /// <summary>
    /// Adres hosta, gdzie znajduje się serwer Ftp
    /// </summary>
    string Host;

    /// <summary>
    /// Nazwa użytkownika
    /// </summary>
    string UserName;

    /// <summary>
    /// Hasło
    /// </summary>
    string Password;

    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="_host">Adres hosta, gdzie znajduje się serwer Ftp</param>
    /// <param name="_userName">Nazwa użytkownika</param>
    /// <param name="_password">Hasło</param>
    public FtpTransfer(string _host, string _userName, string _password)
    {
        Host = _host;
        UserName = _userName;
        Password = _password;
        // The constructor runs a LIST against the server. An unreachable host or rejected
        // credentials therefore throws from construction, and the listing text is discarded.
        DownloadText();
    }

    /// <summary>
    /// Listowanie
    /// </summary>
    public string DownloadText()
    {
        try
        {
            // The URI ends in "/", so LIST targets the directory the login lands in.
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://" + Host + "/");
            request.Method = @"LIST";
            request.Credentials = new NetworkCredential(UserName, Password);
            using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
            using (StreamReader streamReader = new StreamReader(response.GetResponseStream()))
                return streamReader.ReadToEnd();
        }
        catch (Exception ex)
        {
            // Any failure becomes a plain Exception that carries only the inner message. The
            // original exception type is not kept.
            throw new Exception(@"Wystąpił problem z listowaniem plików na serwerze FTP: " + ex.Message);

        }

    }

    /// <summary>
    /// Zwraca datę utworzenia podanego pliku
    /// </summary>
    /// <param name="fileName">Nazwa pliku</param>
    /// <returns>Data utworzenia</returns>
    public string GetStatus(string fileName)
    {
        try
        {
            // The file name is appended to the URI as given, with no escaping.
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://" + Host + "/" + fileName + @"");
            request.Credentials = new NetworkCredential(UserName, Password);
            request.Method = WebRequestMethods.Ftp.GetDateTimestamp;
            FtpWebResponse response = (FtpWebResponse)request.GetResponse();
            // StatusDescription is the server's raw reply line, status code included, not a parsed
            // date.
            string FileCreationTime = response.StatusDescription;
            response.Close();
            return FileCreationTime;
        }
        catch
        {
            // Every failure, including a missing file, yields an empty string instead of an
            // exception.
            return string.Empty;
        }
    }

    /// <summary>
    /// Przesyła plik na FTP
    /// </summary>
    /// <param name="bytes">Dane w postaci tablicy bajtów</param>
    /// <param name="ftppath">Nazwa pliku i ścieżka na serwerze, gdzie plik ma być przesłany</param>
    public void UploadFile(byte[] bytes, string ftppath)
    {
        // The URI is the host plus ftppath, appended as given.
        FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://" + Host + "/" + ftppath + @"");
        request.Credentials = new NetworkCredential(UserName, Password);
        request.KeepAlive = true;

        // Binary mode sends the bytes unchanged, with no line-ending conversion.
        request.UseBinary = true;

        // create the command as file upload
        request.Method = WebRequestMethods.Ftp.UploadFile;

        // Now specify the stream
        using (Stream requestStream = request.GetRequestStream())
        {
            // Send the file to server.
            requestStream.Write(bytes, 0, bytes.Length);
        }
        // odpowiedź serwera: błąd przesłania jako wyjątek
        ((FtpWebResponse)request.GetResponse()).Close();
    }
}

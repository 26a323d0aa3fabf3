/*
 * Handles licence activation for this machine. It binds an activation ID to a licence key and to
 * three hardware identifiers (processor ID, volume serial, MAC address), keeps them as HKLM
 * registry values, and encrypts every value except the ID through Common.TripleDesEnc. Online
 * flows POST form fields to the auth web service and read a result XML document whose error
 * element decides the outcome. Offline activation is split in three: GetHardData runs on the
 * target machine, the string-returning Activation overload runs on a connected one, and Regist
 * writes the returned bundle back on the target. Hardware lists are gathered once per process by
 * LoadHardInfo and cached in the static fields.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml;
using Microsoft.Win32;
using KantanEcomapCore.Config;

namespace KantanEcomapCore
{
    /// <summary>
    /// アクティベーション
    /// </summary>
    public static class ActivationHelper
    {
        /// <summary>
        /// ハードウェア情報取得済みフラグ
        /// </summary>
        private static bool _load = false;
        /// <summary>
        /// CPUIDリスト
        /// </summary>
        private static List<string> _cpuList = new List<string>();
        /// <summary>
        /// HDDシリアルvolumeリスト
        /// </summary>
        private static List<string> _hddList = new List<string>();
        /// <summary>
        /// NIC-MACアドレスリスト
        /// </summary>
        private static List<string> _nicList = new List<string>();
        /// <summary>
        /// IPEnabled NIC-MACアドレスリスト
        /// </summary>
        private static List<string> _nicIPEnabledList = new List<string>();

        /// <summary>
        /// Registers a process-wide certificate callback that judges the server by its certificate
        /// subject only; sslPolicyErrors is not consulted. PostValue later assigns its own
        /// callback, which replaces this one.
        /// </summary>
        static ActivationHelper()
        {
            // SSL証明書の検証コールバックを登録する（ecomap）
            ServicePointManager.ServerCertificateValidationCallback += (sender, certificate, chain, sslPolicyErrors) =>
            {
                string subject = certificate.Subject;
                // The subject must contain a CN attribute and then an O attribute matching the
                // expected names; the leading .* lets them appear anywhere in the subject, and
                // spaces are allowed around the equals sign.
                if (!Regex.IsMatch(subject, @"^.*CN *= *cert.sampleworks.example([^,]*| *$)"))
                    return false;
                if (!Regex.IsMatch(subject, @"^.*O *= *Sampleworks([^,]*| *$)"))
                    return false;
                return true;
            };
        }

        /// <summary>
        /// レジストリKeyを取得する
        /// </summary>
        /// <param name="writable"></param>
        /// <returns></returns>
        public static RegistryKey GetRegKey(bool writable)
        {
            RegistryKey regKey;
            // Tries the native path first, then the 32-bit view under Wow6432Node. Returns null
            // when neither exists.
            regKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\SAMPLEWORKS\KantanEcomap", writable);
            if (regKey == null)
            {
                regKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\SAMPLEWORKS\KantanEcomap", writable);
            }
            return regKey;
        }

        /// <summary>
        /// ハードウェア情報を読込む
        /// </summary>
        private static void LoadHardInfo()
        {
            // The flag is set before the queries run. The Common getters swallow their own errors,
            // so a failed query leaves an empty list cached for the rest of the process.
            if (_load)
                return;

            _load = true;
            _cpuList = Common.GetCPUId();
            _hddList = Common.GetHDDSerialVolume();
            _nicList = Common.GetMACAddress();
            _nicIPEnabledList = Common.GetMACAddressIPEnabled();
        }

        /// <summary>
        /// アクティベーション判定
        /// </summary>
        /// <returns></returns>
        public static bool CheckActivation()
        {
            RegistryKey key = GetRegKey(false);

            // string.Concat turns a missing (null) value into an empty string, so an unactivated
            // machine returns false here instead of throwing.
            string id = string.Concat(key.GetValue("r4QWBCjpkBUNVRXm"));

            if (string.IsNullOrEmpty(id))
                return false;

            // These are the encrypted values written by Activation or Regist; each is decrypted
            // back to plain text before it is compared.
            string licenceKey = Common.TripleDesDec(string.Concat(key.GetValue("ntmGlYMlsOvQjBf2")));
            string cpu = Common.TripleDesDec(string.Concat(key.GetValue("7PFsH8MMhBcAszzp")));
            string hdd = Common.TripleDesDec(string.Concat(key.GetValue("pt8m7G4RticTunwU")));
            string nic = Common.TripleDesDec(string.Concat(key.GetValue("uCUyLRsWuxsRFF23")));

            key.Close();

            // Contains lets each stored value match any entry of the current machine, not just the
            // first. The NIC stored by online activation comes from the IP-enabled list, which is
            // a filtered subset of _nicList, so it is still found here.
            LoadHardInfo();

            // ハードウェア情報整備（ハードウェアの入替時とか）
            if (!_cpuList.Contains(cpu))
                throw new Exception("cpu not found");
            if (!_hddList.Contains(hdd))
                throw new Exception("hdd not found");
            if (!_nicList.Contains(nic))
                throw new Exception("nic not found");

            // アクティベーションIDの再生成（アクティベーション情報を改ざんされた時用）
            string checkId = Common.GetMD5Hash(licenceKey + cpu + hdd + nic);
            // Inserting from the highest index down keeps the lower indices pointing at original
            // hash positions. A 32-character hash therefore splits into groups of 6-5-7-6-8
            // characters, for a 36-character result.
            checkId = checkId.Insert(24, "-");
            checkId = checkId.Insert(18, "-");
            checkId = checkId.Insert(11, "-");
            checkId = checkId.Insert(6, "-");

            // Missing hardware or a mismatched ID throws, while a missing ID returns false, so
            // callers must handle both outcomes.
            if (id != checkId)
                throw new Exception("activation id not exists");

            // アクティベーション済み
            return true;
        }
        /// <summary>
        /// インターネット接続の有無
        /// </summary>
        /// <returns>true:接続可 false:接続不可</returns>
        public static bool CheckInternetConnection()
        {
            try
            {
                // Posts an empty form and ignores the response. Any exception, such as a network
                // or certificate failure, counts as no connection.
                NameValueCollection vals = new NameValueCollection();
                Common.PostValue("https://auth.sampleworks.example/ecomap_v1/webservice/checklicence", vals);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// ライセンスが有効な場合はtrueを返却する
        /// ライセンスが無効な場合はfalseを返却する
        /// </summary>
        /// <param name="licenceKey"></param>
        /// <returns></returns>
        public static bool CheckLicence(string licenceKey)
        {
            NameValueCollection vals = new NameValueCollection();
            vals.Add("licenceKey", licenceKey);

            string xml = Common.PostValue("https://auth.sampleworks.example/ecomap_v1/webservice/checklicence", vals);

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);

            // The response must contain result/error; otherwise the indexer yields null and a
            // NullReferenceException escapes.
            string error = doc["result"]["error"].InnerText;

            // 通信エラー
            if (error == "system error")
                throw new Exception(error);

            // An empty error means the licence is valid. Any other text except "system error"
            // returns false.
            return string.IsNullOrEmpty(error);
        }

        /// <summary>
        /// アクティベーション
        /// </summary>
        /// <param name="licenceKey"></param>
        /// <param name="organizationName"></param>
        /// <param name="clientName"></param>
        /// <param name="clientKana"></param>
        /// <param name="zipcode"></param>
        /// <param name="todofuken"></param>
        /// <param name="shikuchoson"></param>
        /// <param name="banchitatemono"></param>
        /// <param name="tel"></param>
        /// <param name="email"></param>
        /// <param name="shokugyo"></param>
        /// <param name="konyuMokuteki"></param>
        /// <returns>
        /// true:アクティベーション成功
        /// false:アクティベーション失敗（エラーメッセージでるはずなー）
        /// exception:その他のエラー(通信関係とか)
        /// </returns>
        public static bool Activation(string licenceKey, string organizationName,
            string clientName, string clientKana, string zipcode, string todofuken,
            string shikuchoson, string banchitatemono, string tel, string email,
            string shokugyo, string konyuMokuteki)
        {
            // The first entry of each list identifies the machine. The NIC comes from adapters
            // that are IP-enabled and have a default gateway.
            LoadHardInfo();

            if (_cpuList.Count < 1)
                throw new ApplicationException("cpu not found");
            if (_hddList.Count < 1)
                throw new ApplicationException("hdd not found");
            if (_nicIPEnabledList.Count < 1)
                throw new ApplicationException("nic not found");

            string cpu = _cpuList[0];
            string hdd = _hddList[0];
            string nic = _nicIPEnabledList[0];

            NameValueCollection vals = new NameValueCollection();
            vals.Add("licenceKey", licenceKey);
            vals.Add("cpuId", cpu);
            vals.Add("hddId", hdd);
            vals.Add("nicId", nic);
            vals.Add("organizationName", organizationName);
            vals.Add("clientName", clientName);
            vals.Add("clientKana", clientKana);
            vals.Add("zipcode", zipcode);
            vals.Add("todofuken", todofuken);
            vals.Add("shikuchoson", shikuchoson);
            vals.Add("banchitatemono", banchitatemono);
            vals.Add("tel", tel);
            vals.Add("email", email);
            vals.Add("shokugyo", shokugyo);
            vals.Add("konyuMokuteki", konyuMokuteki);

            string xml = Common.PostValue("https://auth.sampleworks.example/ecomap_v1/webservice/activation", vals);

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);

            // "system error" throws; any other non-empty error returns false without touching the
            // registry.
            string error = doc["result"]["error"].InnerText;

            // 通信エラー
            if (error == "system error")
                throw new Exception(error);

            // アクティベーション失敗
            if (!string.IsNullOrEmpty(error))
                return false;

            string id = doc["result"]["activation_id"].InnerText;

            // Opens the key for writing, which needs write access to HKLM and fails if the key
            // does not already exist. The ID is stored as returned, and the other four values are
            // encrypted.
            RegistryKey key = GetRegKey(true);
            key.SetValue("r4QWBCjpkBUNVRXm", id);
            key.SetValue("ntmGlYMlsOvQjBf2", Common.TripleDesEnc(licenceKey));
            key.SetValue("7PFsH8MMhBcAszzp", Common.TripleDesEnc(cpu));
            key.SetValue("pt8m7G4RticTunwU", Common.TripleDesEnc(hdd));
            key.SetValue("uCUyLRsWuxsRFF23", Common.TripleDesEnc(nic));
            key.Close();

            return true;
        }

        /// <summary>
        /// アクティベーション解除
        /// </summary>
        /// <returns></returns>
        public static bool Deactivation()
        {
            RegistryKey key = GetRegKey(true);

            string id = string.Concat(key.GetValue("r4QWBCjpkBUNVRXm"));
            string cpu = Common.TripleDesDec(string.Concat(key.GetValue("7PFsH8MMhBcAszzp")));
            string hdd = Common.TripleDesDec(string.Concat(key.GetValue("pt8m7G4RticTunwU")));
            string nic = Common.TripleDesDec(string.Concat(key.GetValue("uCUyLRsWuxsRFF23")));

            NameValueCollection vals = new NameValueCollection();
            vals.Add("activationId", id);
            vals.Add("cpuId", cpu);
            vals.Add("hddId", hdd);
            vals.Add("nicId", nic);

            string xml = Common.PostValue("https://auth.sampleworks.example/ecomap_v1/webservice/deactivation", vals);

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);

            // Unlike the other calls, every non-empty error, including "system error", returns
            // false here.
            string error = doc["result"]["error"].InnerText;

            // 通信エラー
            if (!string.IsNullOrEmpty(error))
                return false;

            // The values are removed only after the service accepts the deactivation.
            // RegistryKey.DeleteValue throws if a value is already absent.
            key.DeleteValue("r4QWBCjpkBUNVRXm");
            key.DeleteValue("ntmGlYMlsOvQjBf2");
            key.DeleteValue("7PFsH8MMhBcAszzp");
            key.DeleteValue("pt8m7G4RticTunwU");
            key.DeleteValue("uCUyLRsWuxsRFF23");

            return true;
        }

        /// <summary>
        /// レジストリの値を削除する。
        /// </summary>
        public static void DeleteReg()
        {
            RegistryKey key = GetRegKey(true);

            // Removes the same five values locally without contacting the service.
            key.DeleteValue("r4QWBCjpkBUNVRXm");
            key.DeleteValue("ntmGlYMlsOvQjBf2");
            key.DeleteValue("7PFsH8MMhBcAszzp");
            key.DeleteValue("pt8m7G4RticTunwU");
            key.DeleteValue("uCUyLRsWuxsRFF23");
        }

        /// <summary>
        /// アクティベーション更新確認用
        /// インターネットに接続して行う
        /// 複数のお知らせが存在することを考慮して
        /// xmlにはresult>informationを複数持つ構造とした
        /// </summary>
        /// <returns></returns>
        internal static List<string> UpdateCheck()
        {
            RegistryKey key = GetRegKey(false);

            string id = string.Concat(key.GetValue("r4QWBCjpkBUNVRXm"));
            string cpu = Common.TripleDesDec(string.Concat(key.GetValue("7PFsH8MMhBcAszzp")));
            string hdd = Common.TripleDesDec(string.Concat(key.GetValue("pt8m7G4RticTunwU")));
            string nic = Common.TripleDesDec(string.Concat(key.GetValue("uCUyLRsWuxsRFF23")));

            NameValueCollection vals = new NameValueCollection();
            vals.Add("activationId", id);
            vals.Add("cpuId", cpu);
            vals.Add("hddId", hdd);
            vals.Add("nicId", nic);
            // Sends the date of the last check so the service can decide which notices are new.
            vals.Add("lastCheckAt", SysConfig.CheckAt);

            string xml = Common.PostValue("https://auth.sampleworks.example/ecomap_v1/webservice/updatecheck", vals);

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);

            // "system error" and "activation fail" raise different exception types so callers can
            // tell a communication failure from a rejected activation.
            string error = doc["result"]["error"].InnerText;

            // 通信エラー
            if (error == "system error")
                throw new Exception(error);

            // 認証失敗
            if (error == "activation fail")
                throw new ApplicationException(error);

            // アクティベーション更新確認最終実施日
            SysConfig.CheckAt = doc["result"]["checkAt"].InnerText;
            // 設定を保存
            SysConfig.SaveConfig();

            List<string> list = new List<string>();

            XmlNodeList nodeList = doc.SelectNodes("/result/information");

            // 更新情報はない
            if (nodeList.Count <= 0)
            {
                return list;
            }

            foreach (XmlNode node in nodeList)
            {
                // Each result/information element becomes one notice string; with none, the list
                // is empty.
                list.Add(node.InnerText);
            }

            return list;
        }

        /// <summary>
        /// 機器ID取得
        /// </summary>
        /// <returns></returns>
        public static string GetActivationId()
        {
            try
            {
                // A missing key makes GetRegKey return null; the resulting exception is caught and
                // reported as an empty ID.
                return string.Concat(GetRegKey(false).GetValue("r4QWBCjpkBUNVRXm"));
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// ハードウェア情報の取得
        /// </summary>
        /// <returns></returns>
        public static string GetHardData()
        {
            LoadHardInfo();

            if (_cpuList.Count < 1)
                throw new ApplicationException("cpu not found");
            if (_hddList.Count < 1)
                throw new ApplicationException("hdd not found");
            if (_nicList.Count < 1)
                throw new ApplicationException("nic not found");

            string cpu = _cpuList[0];
            string hdd = _hddList[0];
            // This uses the first MAC of all adapters, not just IP-enabled ones; Regist checks it
            // against the same full list.
            string nic = _nicList[0];

            // Produces "cpu,hdd,nic" encrypted, for transfer to a connected machine.
            return Common.TripleDesEnc(cpu + "," + hdd + "," + nic);
        }

        /// <summary>
        /// アクティベーション
        /// </summary>
        /// <returns></returns>
        public static string Activation(string licenceKey, string hardData, string organizationName,
            string clientName, string clientKana, string zipcode, string todofuken,
            string shikuchoson, string banchitatemono, string tel, string email,
            string shokugyo, string konyuMokuteki)
        {
            // Splitting on commas assumes none of the three identifiers contains a comma.
            string[] buff = Common.TripleDesDec(hardData).Split(',');
            string cpu = buff[0];
            string hdd = buff[1];
            string nic = buff[2];

            NameValueCollection vals = new NameValueCollection();
            vals.Add("licenceKey", licenceKey);
            vals.Add("cpuId", cpu);
            vals.Add("hddId", hdd);
            vals.Add("nicId", nic);
            vals.Add("organizationName", organizationName);
            vals.Add("clientName", clientName);
            vals.Add("clientKana", clientKana);
            vals.Add("zipcode", zipcode);
            vals.Add("todofuken", todofuken);
            vals.Add("shikuchoson", shikuchoson);
            vals.Add("banchitatemono", banchitatemono);
            vals.Add("tel", tel);
            vals.Add("email", email);
            vals.Add("shokugyo", shokugyo);
            vals.Add("konyuMokuteki", konyuMokuteki);

            string xml = Common.PostValue("https://auth.sampleworks.example/ecomap_v1/webservice/activation", vals);

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);

            string error = doc["result"]["error"].InnerText;

            // 通信エラー
            if (error == "system error")
                throw new Exception(error);

            // アクティベーション失敗
            if (!string.IsNullOrEmpty(error))
                return null;

            string id = doc["result"]["activation_id"].InnerText;

            // Bundles "licenceKey,cpu,hdd,nic,id" encrypted, for Regist on the target machine.
            return Common.TripleDesEnc(licenceKey + "," + cpu + "," + hdd + "," + nic + "," + id);
        }

        /// <summary>
        /// レジストリ登録
        /// </summary>
        /// <param name="activationData"></param>
        public static void Regist(string activationData)
        {
            LoadHardInfo();

            if (_cpuList.Count < 1)
                throw new ApplicationException("cpu not found");
            if (_hddList.Count < 1)
                throw new ApplicationException("hdd not found");
            if (_nicList.Count < 1)
                throw new ApplicationException("nic not found");

            // The five fields follow the order written by the string-returning Activation
            // overload.
            string[] buff = Common.TripleDesDec(activationData).Split(',');
            string licenceKey = buff[0];
            string cpu = buff[1];
            string hdd = buff[2];
            string nic = buff[3];
            string id = buff[4];

            // The bundle is accepted only if its hardware is present on this machine. All checks
            // run before any registry write.
            if (!_cpuList.Contains(cpu))
                throw new ApplicationException("cpu not found");
            if (!_hddList.Contains(hdd))
                throw new ApplicationException("hdd not found");
            if (!_nicList.Contains(nic))
                throw new ApplicationException("nic not found");

            RegistryKey key = GetRegKey(true);
            key.SetValue("r4QWBCjpkBUNVRXm", id);
            key.SetValue("ntmGlYMlsOvQjBf2", Common.TripleDesEnc(licenceKey));
            key.SetValue("7PFsH8MMhBcAszzp", Common.TripleDesEnc(cpu));
            key.SetValue("pt8m7G4RticTunwU", Common.TripleDesEnc(hdd));
            key.SetValue("uCUyLRsWuxsRFF23", Common.TripleDesEnc(nic));
            key.Close();
        }
    }
}

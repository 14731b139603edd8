/*
 * Wraps SignedLargeCMS for streamed CMS signing and decoding. AddSigner stores one certificate,
 * and SignData uses it to encode and sign the data stream into an output stream. Load decodes a
 * p7s stream into a second stream and sets IsValid only if Decode returns without throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using EVVOVIO.SignLibrary.LargeCMS;

namespace EVVOVIO.SignLibrary {
public class SignHelperLargeFiles : IDisposable {
    private SignedLargeCMS _currentSignedCMS;
    private string _fileName;
    private bool _isValid;
    private List<SignerData> _signers = new List<SignerData>();
    private bool _validateSignatureOnly;

    public SignHelperLargeFiles() {
    }

    public bool ValidateSignatureOnly {
        get {
            return this._validateSignatureOnly;
        }
        set {
            this._validateSignatureOnly = value;
        }
    }

    public bool Detached {
        get {
            // Always reports an attached signature; assigned values are ignored.
            return false;
        }
        set {
        }
    }

    public bool IsValid {
        get {
            return this._isValid;
        }
    }

    public List<SignerData> Signers {
        get {
            return this._signers;
        }
    }

    public string LoadedFileName {
        get {
            return this._fileName;
        }
    }

    public void SignData(string fileName, Stream data, Stream outEncodedFile) {
        try {
            this._currentSignedCMS = new SignedLargeCMS();
            this._currentSignedCMS.DontCloseStream = true;
            this._fileName = fileName;
            // This throws if AddSigner was never called. The catch below wraps that failure, like
            // any other, in a SignException.
            SignerData signerData = this._signers[0];
            this._currentSignedCMS.EncodeAndSign(signerData.Cert, false, data, outEncodedFile);
        } catch (Exception ex) {
            throw new SignException(ex, "Sucedió un error firmando: {0}", ex.Message);
        }
    }

    public void AddSigner(X509Certificate2 cert) {
        // Clearing first keeps at most one signer, so SignData always signs with the most recently
        // added certificate.
        this._signers.Clear();
        this._signers.Add(new SignerData { _isNew = true, Cert = cert });
    }

    public void Load(Stream p7sData, Stream decodedSt) {
        this._currentSignedCMS = new SignedLargeCMS();
        // Reset before decoding so that, if Decode throws, IsValid stays false instead of keeping
        // an earlier result.
        this._isValid = false;
        this._currentSignedCMS.Decode(null, p7sData, decodedSt);
        this._isValid = true;
    }

    public void Dispose() {
        // Only drops references; the signers list and the IsValid flag keep their values.
        this._currentSignedCMS = null;
        this._fileName = null;
    }
}
}

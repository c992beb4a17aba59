UPDATE DbVersion SET Major = 10, Minor = 1, Build = 6387;
